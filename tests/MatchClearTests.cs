/*
 * Tests the element and colour match-clear commands: which cells they clear, the score they add,
 * and which booster, if any, a colour match leaves behind. The expected scores match 60 points per
 * matched element: three cells give 180, and each case in the shape table checks count * 60.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchClearTests
{
    [Fact]
    public void ElementMatchClearClearsTheMatchOnlyAndScoresIt()
    {
        var scene = new GameScene();
        var e = scene.Lay(BoosterType.NONE, "BGBG", "RRRB", "GBGB");
        var command = scene.Get<ElementMatchClearCommand>();

        // Two elements are too few to clear and a null match set is ignored, so neither call
        // changes the board.
        command.Execute(new ElementMatches(MatchShape.HORIZONTAL) { e[1, 0], e[1, 1] });
        command.Execute(null);
        Assert.Equal(new[] { "BGBG", "RRRB", "GBGB" }, scene.Board());

        command.Execute(new ElementMatches(MatchShape.HORIZONTAL) { e[1, 0], e[1, 1], e[1, 2] });
        Assert.Equal(new[] { "BGBG", "...B", "GBGB" }, scene.Board());
        Assert.Equal(180, scene.Get<ScoreMeter>().Score);
    }

    [Fact]
    public void ColorMatchOfFourBecomesABoosterInTheLastMovedCell()
    {
        var scene = new GameScene();
        var e = scene.Lay(BoosterType.NONE, "GB", "GR", "GB", "GR");
        var matches = new ElementMatches(MatchShape.VERTICAL) { e[0, 0], e[1, 0], e[2, 0], e[3, 0] };
        // Setting e[2,0] back into its own holder makes it the last moved cell, which is where the
        // booster is expected to appear.
        scene.Get<Grid>().setElement(e[2, 0], e[2, 0].Holder);

        scene.Get<ColorMatchClearCommand>().Execute(matches);

        // The booster starts in CREATING state, shown as '+', with every matched view hidden and
        // its own view at local (0, 200). After 0.5 seconds it reads as a green booster.
        Assert.Equal(new[] { ".B", ".R", "+B", ".R" }, scene.Board());
        var booster = (ElementBooster)e[2, 0].Holder.Element;
        Assert.Equal(BoosterType.STRIPE_HORIZONTAL, booster.BoosterType);
        Assert.All(matches, element => Assert.False(scene.view.getElement(element.Token).activeSelf));
        Assert.Equal((Vector3)new Vector2(0, 200), scene.view.getElement(booster.Token).transform.localPosition);
        scene.Step(0.5f);
        Assert.Equal(new[] { ".B", ".R", "gB", ".R" }, scene.Board());
    }

    [Fact]
    public void ColorMatchShapeGivesTheBoosterType()
    {
        // A straight four gives a stripe across the match, so a horizontal four gives a vertical
        // stripe and the reverse. Five in a line gives super colour, while a tee gives diagonals
        // and an L a square.
        var cases = new[]
        {
            (4, MatchShape.HORIZONTAL, BoosterType.STRIPE_VERTICAL),
            (4, MatchShape.VERTICAL, BoosterType.STRIPE_HORIZONTAL),
            (5, MatchShape.TEE_SHAPE, BoosterType.DIAGONALS),
            (5, MatchShape.L_SHAPE, BoosterType.SQUARE),
            (5, MatchShape.HORIZONTAL, BoosterType.SUPER_COLOR),
            (3, MatchShape.HORIZONTAL, BoosterType.NONE),
        };
        // Each case uses a fresh scene and the first count cells of the purple top row. The
        // booster is read from the last matched cell, and a three leaves none, which is read as
        // NONE.
        foreach (var (count, shape, boosterType) in cases)
        {
            var scene = new GameScene();
            var e = scene.Lay(BoosterType.NONE, "PPPPP", "BGBGB");
            var matches = new ElementMatches(shape);
            matches.AddRange(Enumerable.Range(0, count).Select(column => e[0, column]));

            scene.Get<ColorMatchClearCommand>().Execute(matches);

            var top = e[0, count - 1].Holder.Element as ElementBooster;
            Assert.Equal(boosterType, top == null ? BoosterType.NONE : top.BoosterType);
            Assert.Equal(count * 60, scene.Get<ScoreMeter>().Score);
        }
    }
}
