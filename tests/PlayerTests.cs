/*
 * Exercises the player model from a fresh GameScene: lives and their timed refill, the daily
 * bonus, level scores and stars with level locks, booster stock with the pre-level list, and
 * island, bird and tutorial progress through to deleting the save. Each scenario makes a new
 * scene, so the player starts from defaults. L only casts an int so that level numbers read
 * plainly.
 */
using System;
using System.Linq;
using Xunit;
using static BoosterType;

public class PlayerTests
{
    private static LevelNumber L(int level)
    {
        return (LevelNumber)level;
    }

    [Fact]
    public void LivesRefillEveryHalfHourUpToFive()
    {
        var player = new GameScene().Get<IPlayer>();
        // Life starts full, so adding one stays at five. The first loss stamps the refill clock,
        // and the second leaves it unchanged, ending at 3.
        player.AddLife(1);
        player.DecreaseLife();
        DateTime clock = player.LifeLastIncreasedTime;
        player.DecreaseLife();
        Assert.Equal((3, clock), (player.Life, player.LifeLastIncreasedTime));
        Assert.InRange((DateTime.Now - clock).TotalSeconds, 0, 5);
        // Backdating the clock 65 minutes gives two half-hour refills, 3 to 5. The clock ends
        // about 5 minutes back, keeping the unused part of the last period.
        player.LifeLastIncreasedTime = DateTime.Now.AddMinutes(-65);
        player.RefreshLife();
        Assert.Equal(5, player.Life);
        Assert.InRange((DateTime.Now - player.LifeLastIncreasedTime).TotalMinutes, 5, 5.1);

        player.Life = 1;
        // Losses stop at zero rather than going negative.
        player.DecreaseLife();
        player.DecreaseLife();
        Assert.Equal(0, player.Life);
        // AddLife(7) caps at five. While unlimited lives are on, a loss costs nothing; once the
        // unlimited start is 61 minutes back, unlimited turns off and the next loss counts.
        player.AddLife(7);
        player.StartUnlimitedLives();
        player.DecreaseLife();
        Assert.Equal(5, player.Life);
        player.LifeUnlimitedStartedTime = DateTime.Now.AddMinutes(-61);
        player.DecreaseLife();
        Assert.Equal((4, false), (player.Life, player.IsLifeUnlimited));
    }

    [Fact]
    public void DailyBonusOncePerDay()
    {
        var player = new GameScene().Get<IPlayer>();
        Assert.True(player.HasDailyBonusChance);
        // The chance holds while the last bonus was before today's midnight and is gone once it is
        // at or after it.
        player.LastDailyBonusTime = DateTime.Today.AddSeconds(-1);
        Assert.True(player.HasDailyBonusChance);
        player.LastDailyBonusTime = DateTime.Today;
        Assert.False(player.HasDailyBonusChance);
    }

    [Fact]
    public void ScoresStarsAndLevelLocks()
    {
        var player = new GameScene().Get<IPlayer>();
        // Level 1 starts open and level 2 locked. Level 3 opens once level 2 has stars, even with
        // no score set for it.
        Assert.Equal((false, true), (player.IsLevelLocked(L(1)), player.IsLevelLocked(L(2))));
        player.SetScore(L(3), 900);
        player.SetScore(L(1), 500);
        player.SetStars(L(3), 2);
        player.SetStars(L(1), 3);
        Assert.Equal((900, 2, 0), (player.GetScore(L(3)), player.GetStars(L(3)), player.GetScore(L(2))));
        // The lists run from level 1 to the highest level set, with 0 for the unset level 2.
        Assert.Equal(new[] { 500, 0, 900 }, player.GetScoreList());
        Assert.Equal(new[] { 3, 0, 2 }, player.GetStarsList());
        Assert.Equal((false, true), (player.IsLevelLocked(L(2)), player.IsLevelLocked(L(3))));
        player.SetStars(L(2), 1);
        Assert.False(player.IsLevelLocked(L(3)));
        player.SetLastPlayedLevelNumber(L(3));
        Assert.Equal(3, (int)player.LastPlayedLevelNumber);
    }

    [Fact]
    public void BoosterStockAndPreLevelList()
    {
        var player = new GameScene().Get<IPlayer>();
        Func<BoosterType, (bool, int)> stock = type => (player.HasBoosterAsset(type, out int amount), amount);
        // Increase with no amount adds one, so FOX reaches 3. Decreasing BIRD past zero stops at 0
        // and reports no stock.
        player.IncreaseBoosterAsset(FOX);
        player.IncreaseBoosterAsset(FOX, 2);
        player.IncreaseBoosterAsset(BIRD);
        Assert.Equal((true, 3), stock(FOX));
        player.DecreaseBoosterAsset(BIRD);
        player.DecreaseBoosterAsset(BIRD);
        Assert.Equal((false, 0), stock(BIRD));

        // The pre-level list holds each type once. After RefreshBoosterAssets only FOX, still in
        // stock, remains, and BIRD at 0 is dropped.
        player.AddToPreLevelBoosterList(FOX);
        player.AddToPreLevelBoosterList(FOX);
        player.AddToPreLevelBoosterList(BIRD);
        Assert.Equal(new[] { FOX, BIRD }, player.GetPreLevelBoosterList().OrderBy(t => t));
        player.RefreshBoosterAssets();
        Assert.Equal(new[] { FOX }, player.GetPreLevelBoosterList());
        player.RemoveFromPreLevelBoosterList(FOX);
        Assert.Empty(player.GetPreLevelBoosterList());
    }

    [Fact]
    public void IslandsBirdsTutorialsAndDeletingTheSave()
    {
        var player = new GameScene().Get<IPlayer>();
        MapNumber one = (MapNumber)1, two = (MapNumber)2;
        player.AddIsland(new Island(one, L(1), L(3)));
        player.AddIsland(new Island(two, L(4), L(5)));
        player.SetStars(L(1), 3);
        player.SetStars(L(3), 2);
        player.SetStars(L(4), 1);
        // Island one spans levels 1 to 3, so it has a total of 9 (3 stars a level) and holds 3 + 0
        // + 2 = 5. Island two spans 4 to 5, with a total of 6, and holds 1.
        Assert.Equal((5, 9), (player.GetCurrentStarsOnTheIsland(one), player.GetTotalStarsOnTheIsland(one)));
        Assert.Equal((1, 6), (player.GetCurrentStarsOnTheIsland(two), player.GetTotalStarsOnTheIsland(two)));
        player.AddBird(new Bird(1, 3));
        player.AddBird(new Bird(2, 6));
        // Stars available for birds are the 6 earned so far (3 + 2 + 1). The current bird is the
        // first whose reward is not yet received, and null once both are.
        Assert.Equal((6, 1), (player.GetTotalAvailableStarsForBirds(), player.GetCurrentProgressBird().Index));
        player.SetBirdRewardReceived(1);
        Assert.Equal((true, 2), (player.DidReceiveBirdReward(1), player.GetCurrentProgressBird().Index));
        player.SetBirdRewardReceived(2);
        Assert.Null(player.GetCurrentProgressBird());
        player.SetTutorialViewed(L(2));
        Assert.Equal((true, false), (player.IsTutorialViewed(L(2)), player.IsTutorialViewed(L(3))));

        player.Life = 1;
        player.Gem = 9;
        player.LastDailyBonusTime = DateTime.Now;
        player.IncreaseBoosterAsset(FOX);
        player.AddToPreLevelBoosterList(FOX);
        // Deleting the save resets lives to 5, gems to 0, the daily bonus and stars, and clears
        // booster stock, the pre-level list, bird rewards and viewed tutorials.
        player.DeleteSavedData();
        Assert.Equal((5, 0, true, 0), (player.Life, player.Gem, player.HasDailyBonusChance, player.GetStarsList().Count));
        Assert.Equal((false, 0), (player.HasBoosterAsset(FOX, out _), player.GetPreLevelBoosterList().Count));
        Assert.Equal((false, false), (player.DidReceiveBirdReward(1), player.IsTutorialViewed(L(2))));
    }
}
