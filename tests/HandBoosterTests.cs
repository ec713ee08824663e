/*
 * Checks that tapping an element clears it only while a hand booster is selected, that a tutorial
 * limits which tokens can be tapped, and that the sprite provider resolves hand boosters by type.
 */
using System.Collections.Generic;
using Xunit;

public class HandBoosterTests
{
    [Fact]
    public void HummerSelectedClearsTheTappedElementAndSpendsOne()
    {
        var scene = new GameScene();
        var e = scene.Lay(BoosterType.NONE, "RGB", "GBR");
        var player = scene.Get<IPlayer>();
        player.IncreaseBoosterAsset(BoosterType.HUMMER, 2);

        // With nothing selected the tap changes nothing, so this first call is a baseline.
        scene.Get<ElementSelectCommand>().Execute(e[1, 1].Token);
        scene.Step(0.2f);
        Assert.Equal(new[] { "RGB", "GBR" }, scene.Board());

        scene.Get<HandBoosterSelection>().Value = BoosterType.HUMMER;
        // With HUMMER selected, the tap clears e[1,1], spends one of the two held and empties the
        // selection.
        scene.Get<ElementSelectCommand>().Execute(e[1, 1].Token);
        scene.Step(0.2f);
        Assert.Equal(new[] { "RGB", "G.R" }, scene.Board());
        int amount;
        Assert.True(player.HasBoosterAsset(BoosterType.HUMMER, out amount));
        Assert.Equal(1, amount);
        Assert.True(scene.Get<HandBoosterSelection>().IsEmpty);
    }

    [Fact]
    public void DuringATutorialOnlyItsTargetFires()
    {
        var scene = new GameScene();
        var e = scene.Lay(BoosterType.NONE, "RGB");
        scene.Get<HandBoosterSelection>().Value = BoosterType.HUMMER;
        // The tutorial allows only e[0,2] as a target. Tapping e[0,0] first must leave both the
        // board and the tutorial as they were.
        scene.view.tutorialData = new TutorialData { actionType = TutorialActionType.BOOSTER_WITH_ELEMENT_TARGET, targetableTokens = new List<Token> { e[0, 2].Token } };

        scene.Get<ElementSelectCommand>().Execute(e[0, 0].Token);
        scene.Step(0.2f);
        Assert.Equal(new[] { "RGB" }, scene.Board());
        Assert.True(scene.view.isTutorialActivated());

        // Tapping the allowed target fires the hammer and ends the tutorial.
        scene.Get<ElementSelectCommand>().Execute(e[0, 2].Token);
        scene.Step(0.2f);
        Assert.Equal(new[] { "RG." }, scene.Board());
        Assert.False(scene.view.isTutorialActivated());
    }

    [Fact]
    public void SpriteProviderGivesTheSpriteOfEachBoundHandBooster()
    {
        var provider = new GameScene().Get<HandBoosterSpriteProvider>();
        Assert.Equal("hand_booster_hummer", provider.fetch(BoosterType.HUMMER).name);
        // A type with no bound sprite gives null.
        Assert.Null(provider.fetch(BoosterType.FOX));
    }
}
