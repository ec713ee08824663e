/*
 * Drives three popup views with every GameObject and component they read built by hand through Add
 * and Pack. The public fields are wired before each view is shown. A GameScene is created first:
 * stepping it advances the time the views animate by, and its binder supplies the player and
 * tutorial subject. The bird reward popup is followed through its flight, the shop through each
 * booster type's packs, and one pack through buying with gems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static BoosterType;

public class PopupTests
{
    /// <summary>
    /// Each call makes a new GameObject, so every component built here sits on its own object.
    /// </summary>
    private static T Add<T>() where T : Component, new()
    {
        return new GameObject().AddComponent<T>();
    }

    /// <summary>
    /// Builds a pack view with the two text fields it writes its amount and price into.
    /// </summary>
    private static BoosterItemView Pack()
    {
        var pack = Add<BoosterItemView>();
        pack.txtBoosterAmount = Add<TextMeshProUGUI>();
        pack.txtGemAmount = Add<TextMeshProUGUI>();
        return pack;
    }

    [Fact]
    public void BirdRewardFliesInThenPopsTheRewards()
    {
        var scene = new GameScene();
        var canvas = Add<RectTransform>();
        Add<Camera>();
        // A camera and a MapBirdView exist before Show. At t = 0 the curve checked below puts the
        // bird at local (270, 480).
        Add<MapBirdView>().transform.position = new Vector3(1.40625f, 2.5f);
        var popupObject = new GameObject();
        popupObject.transform.SetParent(canvas);
        var popup = popupObject.AddComponent<BirdRewardCongratsView>();
        popup.sgBird = Add<SkeletonGraphic>();
        popup.gCongratsTitle = new GameObject();
        popup.gCongratsTitle.transform.localScale = Vector3.zero;
        popup.gButton = new GameObject();
        popup.iGlow = Add<Image>();
        popup.psRayStar = Add<ParticleSystem>();
        popup.psConfettis = new[] { Add<ParticleSystem>(), Add<ParticleSystem>(), Add<ParticleSystem>() };
        Array.ForEach(popup.psConfettis, ps => ps.gameObject.SetActive(false));
        popup.gShroud = Add<Image>().gameObject;
        popup.txtGemMeter = Add<TextMeshProUGUI>();
        popup.listRewardItem = new[] { "coin", "gem", "life" }.Select(tag => new BirdRewardCongratsView.RewardItem { strTag = tag, rewardItemView = Add<RewardItemView>() }).ToList();
        var items = popup.listRewardItem.Select(r => r.rewardItemView).ToArray();
        Array.ForEach(items, item => item.txtAmount = Add<TextMeshProUGUI>());
        var bird = popup.sgBird.transform;

        // Bird index 2 selects the skin named "bird 2".
        popup.SetBirdIndex(2);
        Assert.Equal("bird 2", popup.sgBird.Skeleton.SkinName);
        float start = Time.time;
        // Only the named rewards are filled, so the life item keeps a null amount. The two shown
        // sit at x = -150 and x = 150.
        popup.Show(new List<string> { "coin", "gem" }, new List<string> { "x3", "x10" });
        Assert.Equal(new[] { "x3", "x10", null }, items.Select(i => i.txtAmount.text));
        Assert.Equal(new Vector3(-150, 260), items[0].transform.localPosition);
        Assert.Equal(new Vector3(150, 260), items[1].transform.localPosition);
        scene.Step(0.5f);
        // The flight is a quadratic Bezier from (270, 480) through control point (0, 500) to the
        // origin. With t near 0.5 and u = 0.5, x = 0.25 * 270 = 67.5 and y = 0.25 * 480 + 2 * 0.25
        // * 500 = 370.
        float t = Time.time - start, u = 1 - t;
        Assert.Equal(u * u * 270, bird.localPosition.x, 3);
        Assert.Equal(u * u * 480 + 2 * u * t * 500, bird.localPosition.y, 3);
        // By about 1.1 seconds the bird has landed at the origin, while the first reward is still
        // at scale zero.
        scene.Step(0.6f);
        Assert.Equal((Vector3.zero, Vector3.zero), (bird.localPosition, items[0].transform.localScale));

        // Five seconds later the bird sits at x = -330, the rewards, title and button are at full
        // size, every confetti system is on and the shroud alpha is 0.75.
        scene.Step(5f);
        Assert.Equal(-330f, bird.localPosition.x);
        Assert.All(new[] { items[0].gameObject, items[1].gameObject, popup.gCongratsTitle, popup.gButton }, g => Assert.Equal(Vector3.one, g.transform.localScale));
        Assert.All(popup.psConfettis, ps => Assert.True(ps.gameObject.activeSelf));
        Assert.Equal(0.75f, popup.gShroud.GetComponent<Image>().color.a);

        var tutorial = scene.Get<TutorialSubject>();
        // Cancelling resets the tutorial state to NONE at once, and the popup is inactive after
        // 0.3 seconds.
        tutorial.SetState(TutorialSubject.State.SHOW);
        popup.OnCancel(null);
        Assert.Equal(TutorialSubject.State.NONE, tutorial.GetState());
        scene.Step(0.3f);
        Assert.False(popupObject.activeSelf);
    }

    [Fact]
    public void BoosterShopShowsThePacksOfEachType()
    {
        var scene = new GameScene();
        scene.Get<IPlayer>().Gem = 40;
        var shop = Add<BoosterShopView>();
        shop.gShroud = Add<Image>().gameObject;
        shop.txtGemMeter = Add<TextMeshProUGUI>();
        shop.txtDescription = Add<TextMeshProUGUI>();
        var icons = new[] { shop.imgIcon1 = Add<Image>(), shop.imgIcon2 = Add<Image>(), shop.imgIcon3 = Add<Image>() };
        var packs = new[] { shop.boosterItemView1 = Pack(), shop.boosterItemView2 = Pack(), shop.boosterItemView3 = Pack() };
        // Each row gives a booster type, the start of its description, the sprite all three icons
        // must show, and its three packs as amount:gem price.
        var table = new (BoosterType type, string text, Sprite icon, string packs)[]
        {
            (FOX, "Foxy", shop.sprInGameHummer = new Sprite(), "3:50 5:75 10:135"),
            (BIRD, "Horizontal", shop.sprInGameStripeHorizontal = new Sprite(), "3:75 5:115 10:215"),
            (OCTOPUS, "Vertical", shop.sprInGameStripeVertical = new Sprite(), "3:100 5:155 10:285"),
            (SUPER_COLOR, "Super", shop.sprInGameSuperColor = new Sprite(), "3:175 5:280 10:535"),
        };
        scene.Step(0.1f);
        foreach (var row in table)
        {
            // boosterType is static, so it is set on the class rather than on the shop, and it
            // stays set for later code in the same process.
            BoosterShopView.boosterType = row.type;
            shop.Show();
            Assert.StartsWith(row.text, shop.txtDescription.text);
            Assert.All(icons, icon => Assert.Same(row.icon, icon.sprite));
            Assert.Equal(row.packs, string.Join(" ", packs.Select(p => p.txtBoosterAmount.text + ":" + p.txtGemAmount.text)));
            Assert.Equal((true, "40", true), (shop.txtGemMeter.gameObject.activeSelf, shop.txtGemMeter.text, shop.gameObject.activeSelf));
            // Hide takes effect only with stepping: within 0.2 seconds both the gem meter and the
            // shop are inactive.
            shop.Hide();
            scene.Step(0.2f);
            Assert.Equal((false, false), (shop.txtGemMeter.gameObject.activeSelf, shop.gameObject.activeSelf));
        }
    }

    [Fact]
    public void BoosterItemSellsItsPackForEnoughGems()
    {
        var scene = new GameScene();
        var player = scene.Get<IPlayer>();
        var pack = Pack();
        // amount and gemAmount are set before the step, and the texts show "x5" and "75" only once
        // a frame has run.
        pack.amount = 5;
        pack.gemAmount = 75;
        scene.Step(0.1f);
        Assert.Equal(("x5", "75"), (pack.txtBoosterAmount.text, pack.txtGemAmount.text));

        BoosterShopView.boosterType = OCTOPUS;
        player.Gem = 150;
        // Each tuple is the gems and OCTOPUS stock expected after a buy. 150 gems pay for two
        // packs of 5 at 75 each, and the third try, with 0 gems, changes nothing.
        foreach (var (gem, stock) in new[] { (75, 5), (0, 10), (0, 10) })
        {
            pack.OnItemSelected();
            player.HasBoosterAsset(OCTOPUS, out int held);
            Assert.Equal((gem, stock), (player.Gem, held));
        }
    }
}
