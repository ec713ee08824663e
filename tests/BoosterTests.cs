/*
 * Drives the super colour booster command through each kind of partner, and the bonus mode start
 * command through to level completion, checking the results with GameScene.Board letter rows. Each
 * scenario builds a new GameScene, so the grid, score and queue start empty. Put places a booster
 * on an exact cell. FindAt looks an element up again from the grid's top elements, because
 * combining boosters replaces the element objects that were laid first.
 */
using System.Linq;
using Xunit;

public class BoosterTests
{
    /// <summary>
    /// Replaces whatever the grid holds at row, column with a new booster, so lay the board first
    /// and put boosters afterwards.
    /// </summary>
    private static ElementBooster Put(GameScene scene, BoosterType boosterType, ElementColor color, int row, int column)
    {
        var booster = new ElementBooster(boosterType, color);
        scene.Get<Grid>().setElement(booster, new CellHolder(new CellRC(row, column)));
        return booster;
    }

    [Fact]
    public void SuperColorPaths()
    {
        // With a plain element: that colour and the super colour are cleared.
        var scene = new GameScene();
        // The lower-case y at (2,2) is a yellow super colour booster. Activated with red e[0,0],
        // every red cell and the booster itself turn to '.', so the expected rows are the board
        // with each R and the y removed.
        var e = scene.Lay(BoosterType.SUPER_COLOR, "RGB", "BRG", "GBy");
        scene.Get<BoosterCommand>(BoosterType.SUPER_COLOR).activate((IBoostable)e[2, 2], e[0, 0]);
        Assert.Equal(new[] { ".GB", "B.G", "GB." }, scene.Board());

        // With no activator: every element of one random colour.
        scene = new GameScene();
        e = scene.Lay(BoosterType.SUPER_COLOR, "RGBP", "YOGo");
        // With no partner, a single colour is chosen at random. The checks below accept any
        // colour, as long as every cleared simple element shares one colour and every simple
        // element of that colour was cleared.
        scene.Get<BoosterCommand>(BoosterType.SUPER_COLOR).activate((IBoostable)e[1, 3]);
        var simple = e.Cast<IElement>().OfType<ElementSimple>().ToList();
        var clearedColors = simple.Where(x => x.Status == ElementStatus.CLEARED).Select(x => x.Color).ToList();
        Assert.Single(clearedColors.Distinct());
        Assert.Equal(simple.Count(x => x.Color == clearedColors[0]), clearedColors.Count);
        Assert.Equal(ElementStatus.CLEARED, e[1, 3].Status);

        // With a square: each red simple element becomes a red square; the queue fires them, then
        // the starter.
        scene = new GameScene();
        scene.Lay(BoosterType.NONE, "RGBGB", "GBGBG", "BGBGB", "GBGBG", "BGBGR");
        Put(scene, BoosterType.SQUARE, ElementColor.RED, 2, 2);
        var superColor = Put(scene, BoosterType.SUPER_COLOR, ElementColor.YELLOW, 2, 3);
        // FindAt is needed because Put replaced the element Lay set at (2,2). The reds are at
        // (0,0), (2,2) and (4,4); all three become red squares, the super colour cell is cleared,
        // and three activations wait in the queue.
        scene.Get<BoosterCommand>(BoosterType.SUPER_COLOR).activate(superColor, FindAt(scene, 2, 2));
        Assert.Equal(new[] { "rGBGB", "GBGBG", "BGr.B", "GBGBG", "BGBGr" }, scene.Board());
        Assert.Equal(3, scene.Get<BoosterActivateQueue>().Count());
        // Running the queue with false fires the squares and then the starter, leaving only the
        // letters shown in the expected rows.
        scene.Get<BoosterActivateQueue>().Execute(false);
        Assert.Equal(new[] { "..BGB", "....G", "B...B", "G....", "BGB.." }, scene.Board());

        // With a stripe: the red simple elements become stripes of either direction.
        scene = new GameScene();
        e = scene.Lay(BoosterType.NONE, "RGR", "GBG", "BGB");
        Put(scene, BoosterType.STRIPE_VERTICAL, ElementColor.RED, 1, 1);
        superColor = Put(scene, BoosterType.SUPER_COLOR, ElementColor.YELLOW, 2, 2);
        // The stripe direction is not fixed, so either stripe type is accepted on the two red
        // corners.
        scene.Get<BoosterCommand>(BoosterType.SUPER_COLOR).activate(superColor, FindAt(scene, 1, 1));
        Assert.All(new[] { FindAt(scene, 0, 0), FindAt(scene, 0, 2) }, element =>
            Assert.Contains(((IBoostable)element).BoosterType, new[] { BoosterType.STRIPE_HORIZONTAL, BoosterType.STRIPE_VERTICAL }));

        // With another super colour: every cell is hit.
        scene = new GameScene();
        e = scene.Lay(BoosterType.SUPER_COLOR, "RGB", "BGr", "GgB");
        // Here the lower-case r at (1,2) and g at (2,1) are both super colour boosters, and
        // pairing them clears all nine cells.
        scene.Get<BoosterCommand>(BoosterType.SUPER_COLOR).activate((IBoostable)e[1, 2], e[2, 1]);
        Assert.Equal(new[] { "...", "...", "..." }, scene.Board());
    }

    [Fact]
    public void BonusModeTurnsEachMoveIntoAStripeFiresThemAndCompletesTheLevel()
    {
        var scene = new GameScene();
        scene.Lay(BoosterType.NONE, "RGBY", "GBYR", "BYRG", "YRGB");
        var player = scene.Get<IPlayer>();
        // Two moves are left when bonus mode starts. Right after Execute, RemainderMoves reads 2
        // while the moves text already shows 1.
        player.Moves = (PlayerMoves)2;

        scene.Get<BonusModeStartCommand>().Execute();
        Assert.Equal(2, (int)player.RemainderMoves);
        Assert.Equal("1", scene.view.txtMoves.text);
        scene.Step(1.5f);
        // After 1.5 seconds both moves have become boosters, counted as lower-case letters across
        // the board.
        Assert.Equal(2, scene.Board().Sum(line => line.Count(char.IsLower)));

        // Five more seconds let the stripes fire and the level complete. Moves reach 0, the last
        // played score is recorded, and some full row or column is dots with no booster left.
        scene.Step(5f);
        Assert.Equal(0, (int)player.Moves);
        Assert.Equal("0", scene.view.txtMoves.text);
        Assert.Equal("LEVEL_COMPLETED", scene.view.txtResult.text);
        Assert.Equal(scene.Get<ScoreMeter>().Score, player.LastPlayedScore);
        var board = scene.Board();
        Assert.True(board.Any(line => line == "....") || Enumerable.Range(0, 4).Any(column => board.All(line => line[column] == '.')), string.Join("/", board));
        Assert.DoesNotContain(board, line => line.Any(char.IsLower));
    }

    [Fact]
    public void BonusModeWithNoMovesStillFiresTheBoostersOnTheBoard()
    {
        var scene = new GameScene();
        scene.Lay(BoosterType.STRIPE_HORIZONTAL, "RGB", "GbR", "BRG");

        // Lay made the b at (1,1) a horizontal stripe. With no moves, starting bonus mode clears
        // row 1 at once, but the result text appears only after stepping.
        scene.Get<BonusModeStartCommand>().Execute();
        Assert.Equal(new[] { "RGB", "...", "BRG" }, scene.Board());
        Assert.Equal("", scene.view.txtResult.text ?? "");
        scene.Step(1f);
        Assert.Equal("LEVEL_COMPLETED", scene.view.txtResult.text);
        Assert.Equal(0, (int)scene.Get<IPlayer>().RemainderMoves);
    }

    private static IElement FindAt(GameScene scene, int row, int column)
    {
        IElement found = null;
        scene.Get<Grid>().forEachTop(element =>
        {
            if (element.RC.row == row && element.RC.column == column)
            {
                found = element;
            }
        });
        return found;
    }
}
