/*
 * Tracks one player's lives with a 30-minute refill clock and a one-hour unlimited window, gems
 * and daily bonus time, level position, last play and moves, booster stock and pre-level picks,
 * per-level scores and stars, map islands and birds, and viewed tutorials. The constructor runs
 * DeleteSavedData, so a new player and a reset one start the same: five lives, level 1, counts
 * zero and collections empty. Island and bird star totals are derived from the per-level star map
 * on each call, not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's progress, kept in memory only.
/// </summary>
public class Player : IPlayer
{
    private const int MaxLife = 5;
    private const int LifeRefillMinutes = 30;
    private const int StarsPerLevel = 3;

    /// <summary>
    /// Keyed by level number as an int; a level with no entry reads as 0.
    /// </summary>
    private readonly Dictionary<int, int> scores = new Dictionary<int, int>();
    private readonly Dictionary<int, int> stars = new Dictionary<int, int>();
    /// <summary>
    /// Booster stock by type; a type with no entry counts as none held.
    /// </summary>
    private readonly Dictionary<BoosterType, int> boosterAssets = new Dictionary<BoosterType, int>();
    private readonly HashSet<BoosterType> preLevelBoosters = new HashSet<BoosterType>();
    private readonly List<Island> islands = new List<Island>();
    private readonly List<Bird> birds = new List<Bird>();
    /// <summary>
    /// Indexes of birds whose reward has been taken.
    /// </summary>
    private readonly HashSet<int> birdRewardsReceived = new HashSet<int>();
    private readonly HashSet<int> viewedTutorials = new HashSet<int>();

    public Player()
    {
        DeleteSavedData();
    }

    #region Life
    public int Life { get; set; }
    public DateTime LifeLastIncreasedTime { get; set; }
    public DateTime LifeUnlimitedStartedTime { get; set; }

    public bool IsLifeUnlimited
    {
        get
        {
            // Unlimited for one hour after StartUnlimitedLives; a start time in the future gives a
            // negative span and does not count, and the default start time lies far more than an
            // hour back.
            TimeSpan elapsed = DateTime.Now - LifeUnlimitedStartedTime;
            return elapsed >= TimeSpan.Zero && elapsed < TimeSpan.FromHours(1);
        }
    }

    public void AddLife(int lifeAmount)
    {
        // Capped at MaxLife: with 4 lives, adding 3 gives 5.
        Life = Math.Min(Life + lifeAmount, MaxLife);
    }

    public void DecreaseLife()
    {
        // Nothing is spent while lives are unlimited or when none are left, so this never takes
        // Life below 0.
        if (IsLifeUnlimited || Life <= 0)
        {
            return;
        }
        // The refill clock starts when the first life of a full set is spent.
        if (Life == MaxLife)
        {
            LifeLastIncreasedTime = DateTime.Now;
        }
        Life--;
    }

    public void RefreshLife(bool tickTimer = true)
    {
        if (Life >= MaxLife)
        {
            return;
        }
        // Counts whole refill periods since the clock started: 75 minutes is 2.5, truncated to 2.
        int periods = (int)((DateTime.Now - LifeLastIncreasedTime).TotalMinutes / LifeRefillMinutes);
        // Never more than the missing lives: with 3 lives and 4 elapsed periods, only 2 are added.
        int added = Math.Min(periods, MaxLife - Life);
        // Also covers a clock set in the future, where periods come out zero or negative.
        if (added <= 0)
        {
            return;
        }
        Life += added;
        // Only the minutes used are taken off the clock, so a part-way period carries on.
        if (tickTimer)
        {
            // With the clock 75 minutes back and 2 lives added, the clock moves forward 60
            // minutes, leaving 15 towards the next life.
            LifeLastIncreasedTime = LifeLastIncreasedTime.AddMinutes(added * LifeRefillMinutes);
        }
    }

    public void StartUnlimitedLives()
    {
        LifeUnlimitedStartedTime = DateTime.Now;
    }
    #endregion

    #region DailyBonus
    public DateTime LastDailyBonusTime { get; set; }
    /// <summary>
    /// True once the calendar day has changed since the last bonus; the default time makes it true
    /// until a bonus is recorded.
    /// </summary>
    public bool HasDailyBonusChance => LastDailyBonusTime.Date < DateTime.Today;
    public int Gem { get; set; }
    #endregion

    #region Levels
    public MapNumber MapNumber { get; set; }
    public MapNumber PrevMapNumber { get; set; }
    public LevelNumber LevelNumber { get; set; }
    public LevelNumber LastPlayedLevelNumber { get; private set; }
    public int LastPlayedScore { get; set; }
    public int LastPlayedStars { get; set; }

    public void SetLastPlayedLevelNumber(LevelNumber levelNumber)
    {
        LastPlayedLevelNumber = levelNumber;
    }
    #endregion

    #region Turns
    public PlayerMoves Moves { get; set; }
    public PlayerMoves RemainderMoves { get; set; }
    public int turnAttemptCount { get; set; }
    public int extraMovesCount { get; set; }
    #endregion

    #region Boosters
    public void RefreshBoosterAssets()
    {
        // Drops pre-level picks of any type the player no longer holds.
        preLevelBoosters.RemoveWhere(type => !HasBoosterAsset(type, out _));
    }

    public bool HasBoosterAsset(BoosterType boosterType, out int amount)
    {
        // TryGetValue leaves amount at 0 for a missing type, so such a type reports false with
        // amount 0.
        boosterAssets.TryGetValue(boosterType, out amount);
        return amount > 0;
    }

    public void IncreaseBoosterAsset(BoosterType type, int amount = 1)
    {
        // Adds to the current stock, starting from 0 for a type never held; 2 held plus 3 bought
        // gives 5.
        HasBoosterAsset(type, out int held);
        boosterAssets[type] = held + amount;
    }

    public void DecreaseBoosterAsset(BoosterType type)
    {
        // Takes one only while at least one is held, so this never takes stock below 0.
        if (HasBoosterAsset(type, out int held))
        {
            boosterAssets[type] = held - 1;
        }
    }

    public void AddToPreLevelBoosterList(BoosterType type)
    {
        preLevelBoosters.Add(type);
    }

    public void RemoveFromPreLevelBoosterList(BoosterType type)
    {
        preLevelBoosters.Remove(type);
    }

    public HashSet<BoosterType> GetPreLevelBoosterList()
    {
        // Returns the set itself, so a caller's changes alter the player's picks.
        return preLevelBoosters;
    }
    #endregion

    #region Scoring
    public int GetScore(LevelNumber levelNumber)
    {
        return scores.TryGetValue((int)levelNumber, out int score) ? score : 0;
    }

    public void SetScore(LevelNumber levelNumber, int score)
    {
        scores[(int)levelNumber] = score;
    }

    public int GetStars(LevelNumber levelNumber)
    {
        return stars.TryGetValue((int)levelNumber, out int count) ? count : 0;
    }

    public void SetStars(LevelNumber levelNumber, int stars)
    {
        this.stars[(int)levelNumber] = stars;
    }

    public List<int> GetScoreList()
    {
        return ToLevelList(scores);
    }

    public List<int> GetStarsList()
    {
        return ToLevelList(stars);
    }

    // Index 0 is level 1; levels never set read as 0.
    private static List<int> ToLevelList(Dictionary<int, int> perLevel)
    {
        // Highest level with an entry, or 0 when there is none. Entries for levels 1 and 3 give
        // [a, 0, c]; no entries, or only keys of 0 or less, give an empty list.
        int last = perLevel.Keys.DefaultIfEmpty(0).Max();
        return Enumerable.Range(1, Math.Max(last, 0))
            .Select(level => perLevel.TryGetValue(level, out int value) ? value : 0)
            .ToList();
    }
    #endregion

    #region Map Islands
    public void AddIsland(Island island)
    {
        islands.Add(island);
    }

    public List<Island> GetIslands()
    {
        return islands;
    }

    public int GetCurrentStarsOnTheIsland(MapNumber mapNumber)
    {
        // Sums the stars of each level in the map's islands; when several islands share the map
        // number, each one counts.
        return IslandLevels(mapNumber).Sum(level => GetStars((LevelNumber)level));
    }

    public int GetTotalStarsOnTheIsland(MapNumber mapNumber)
    {
        // Three stars per level: one island of levels 1 to 10 gives 30.
        return IslandLevels(mapNumber).Count() * StarsPerLevel;
    }

    private IEnumerable<int> IslandLevels(MapNumber mapNumber)
    {
        // Ranges are inclusive, so first 1 and last 10 give ten levels; a map with no islands
        // gives none.
        return islands
            .Where(island => (int)island.MapNumber == (int)mapNumber)
            .SelectMany(island => Enumerable.Range((int)island.FirstLevelNumber,
                (int)island.LastLevelNumber - (int)island.FirstLevelNumber + 1));
    }
    #endregion

    #region Map Birds
    public void AddBird(Bird bird)
    {
        birds.Add(bird);
    }

    public List<Bird> GetBirds()
    {
        return birds;
    }

    public Bird GetCurrentProgressBird()
    {
        // The first bird in the order added whose reward is not yet taken, or null when all are
        // taken or none exist.
        return birds.FirstOrDefault(bird => !birdRewardsReceived.Contains(bird.Index));
    }

    public bool DidReceiveBirdReward(int birdIndex)
    {
        return birdRewardsReceived.Contains(birdIndex);
    }

    public void SetBirdRewardReceived(int birdIndex)
    {
        birdRewardsReceived.Add(birdIndex);
    }

    public int GetTotalAvailableStarsForBirds()
    {
        // Stars across all recorded levels, not limited to any one map.
        return stars.Values.Sum();
    }
    #endregion

    // Islands and birds are map definitions, not progress, so they survive.
    public void DeleteSavedData()
    {
        // Life restarts full and LevelNumber at 1; the default times leave the unlimited window
        // closed and the daily bonus available.
        Life = MaxLife;
        LifeLastIncreasedTime = default;
        LifeUnlimitedStartedTime = default;
        LastDailyBonusTime = default;
        Gem = 0;
        MapNumber = default;
        PrevMapNumber = default;
        LevelNumber = (LevelNumber)1;
        LastPlayedLevelNumber = default;
        LastPlayedScore = 0;
        LastPlayedStars = 0;
        Moves = default;
        RemainderMoves = default;
        turnAttemptCount = 0;
        extraMovesCount = 0;
        scores.Clear();
        stars.Clear();
        boosterAssets.Clear();
        preLevelBoosters.Clear();
        birdRewardsReceived.Clear();
        viewedTutorials.Clear();
    }

    public bool IsLevelLocked(LevelNumber levelNumber)
    {
        // Level 1 has no level before it, so it is never locked.
        int level = (int)levelNumber;
        // Level 3 stays locked while level 2 reads 0 stars, which includes never played; a level
        // of 0 or less is never locked.
        return level > 1 && GetStars((LevelNumber)(level - 1)) == 0;
    }

    #region TUTORIALS
    public bool IsTutorialViewed(LevelNumber levelNumber)
    {
        // Tutorials are tracked per level number, so one viewed mark covers that level's tutorial.
        return viewedTutorials.Contains((int)levelNumber);
    }

    public void SetTutorialViewed(LevelNumber levelNumber)
    {
        viewedTutorials.Add((int)levelNumber);
    }
    #endregion
}
