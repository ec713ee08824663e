/*
 * Exercises the hunter and clam animation commands on a fresh GameScene. It checks that each
 * command's callback fires only after simulated time has passed, and that cage or pearl sprites
 * land on the target elements' views in sequence. One shared calls counter is incremented by every
 * callback, so each assertion checks the running total across successive commands.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimateTests
{
    [Fact]
    public void HunterAnimatesThenSpreadsCagesInOrder()
    {
        var scene = new GameScene();
        var e = scene.Lay(BoosterType.NONE, "RGB");
        scene.view.sprCage = new Sprite();
        var command = scene.Get<HunterAnimateCommand>();
        int calls = 0;

        // Right after Animate, the attack animation is current on track 0 but the callback has not
        // run yet. It runs within the next 0.1 seconds of stepping.
        command.Animate(HunterView.State.ATTACK, () => calls++);
        Assert.Equal("attack", scene.view.sgHunter.AnimationState.GetCurrent(0).AnimationName);
        Assert.Equal(0, calls);
        scene.Step(0.1f);
        Assert.Equal(1, calls);

        // Targets are listed out of board order. After 0.1 seconds only e[0,2], the first listed,
        // has an Image with the cage sprite. e[0,0] gets its Image only after another 0.2 seconds,
        // so list order sets the timing.
        command.SpreadCage(new List<Token> { e[0, 2].Token, e[0, 0].Token }, () => calls++);
        scene.Step(0.1f);
        Assert.Same(scene.view.sprCage, scene.view.getElement(e[0, 2].Token).GetComponent<Image>().sprite);
        Assert.Null(scene.view.getElement(e[0, 0].Token).GetComponent<Image>());
        scene.Step(0.2f);
        Assert.Same(scene.view.sprCage, scene.view.getElement(e[0, 0].Token).GetComponent<Image>().sprite);
        Assert.Equal(2, calls);

        // A null target list still ends by calling back, which takes the counter to 3.
        command.SpreadCage(null, () => calls++);
        scene.Step(0.1f);
        Assert.Equal(3, calls);
    }

    [Fact]
    public void ClamSpreadsPearlsOnItsTargets()
    {
        var scene = new GameScene();
        var e = scene.Lay(BoosterType.NONE, "RGB");
        scene.view.sprPearl = new Sprite();
        var command = scene.Get<ClamAnimateCommand>();
        int calls = 0;

        // The source e[0,0] gets no Image of its own, while both targets carry the pearl sprite
        // after 0.3 seconds.
        command.SpreadPearl(e[0, 0].Token, new List<Token> { e[0, 1].Token, e[0, 2].Token }, () => calls++);
        scene.Step(0.3f);
        Assert.Same(scene.view.sprPearl, scene.view.getElement(e[0, 1].Token).GetComponent<Image>().sprite);
        Assert.Same(scene.view.sprPearl, scene.view.getElement(e[0, 2].Token).GetComponent<Image>().sprite);
        Assert.Null(scene.view.getElement(e[0, 0].Token).GetComponent<Image>());
        Assert.Equal(1, calls);

        command.SpreadPearl(e[0, 0].Token, null, () => calls++);
        scene.Step(0.1f);
        Assert.Equal(2, calls);
    }
}
