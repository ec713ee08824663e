/*
 * Declares the player's state as the game reads and writes it, grouped by region. It covers lives
 * with refill and unlimited timers, the daily bonus and gems, and map and level progress with the
 * last played result. It also holds move counters for the current level, the booster inventory and
 * pre-level selection, per-level scores and stars, map islands and birds with their rewards, and
 * tutorial flags. DeleteSavedData and IsLevelLocked sit outside the regions.
 */
using System;
using System.Collections.Generic;

public interface IPlayer
{
    #region Life
    void AddLife(int lifeAmount);
    void DecreaseLife();
    void RefreshLife(bool tickTimer = true);
    int Life { get; set; }
    DateTime LifeLastIncreasedTime { get; set; }
    DateTime LifeUnlimitedStartedTime { get; set; }
    bool IsLifeUnlimited { get; }
    void StartUnlimitedLives();
    #endregion

    #region DailyBonus
    DateTime LastDailyBonusTime { get; set; }
    bool HasDailyBonusChance { get; }
    int Gem { get; set; }
    #endregion

    #region Levels
    MapNumber MapNumber { get; set; }
    MapNumber PrevMapNumber { get; set; }
    LevelNumber LevelNumber { get; set; }
    /// <summary>
    /// Read-only here; it is changed through SetLastPlayedLevelNumber.
    /// </summary>
    LevelNumber LastPlayedLevelNumber { get; }
    void SetLastPlayedLevelNumber(LevelNumber levelNumber);
    int LastPlayedScore { get; set; }
    int LastPlayedStars { get; set; }
    #endregion

    #region Turns
    /// <summary>
    /// BonusModeStartCommand decrements Moves once per bonus booster and copies its prior value
    /// into RemainderMoves.
    /// </summary>
    PlayerMoves Moves { get; set; }
    PlayerMoves RemainderMoves { get; set; }
    int turnAttemptCount { get; set; }
    int extraMovesCount { get; set; }
    #endregion

    #region Boosters
    void RefreshBoosterAssets();
    /// <summary>
    /// Reports through the bool whether the player owns the booster, with the count returned in
    /// amount.
    /// </summary>
    bool HasBoosterAsset(BoosterType boosterType, out int amount);
    void IncreaseBoosterAsset(BoosterType type, int amount = 1);
    void DecreaseBoosterAsset(BoosterType type);

    void AddToPreLevelBoosterList(BoosterType type);
    void RemoveFromPreLevelBoosterList(BoosterType type);
    HashSet<BoosterType> GetPreLevelBoosterList();
    #endregion
    #region Scoring
    int GetScore(LevelNumber levelNumber);
    void SetScore(LevelNumber levelNumber, int score);

    int GetStars(LevelNumber levelNumber);
    void SetStars(LevelNumber levelNumber, int stars);

    List<int> GetScoreList();
    List<int> GetStarsList();
    #endregion

    #region Map Islands
    void AddIsland(Island island);
    List<Island> GetIslands();
    int GetCurrentStarsOnTheIsland(MapNumber mapNumber);
    int GetTotalStarsOnTheIsland(MapNumber mapNumber);
    #endregion

    #region Map Birds
    void AddBird(Bird bird);
    List<Bird> GetBirds();
    Bird GetCurrentProgressBird();
    bool DidReceiveBirdReward(int birdIndex);
    void SetBirdRewardReceived(int birdIndex);
    int GetTotalAvailableStarsForBirds();
    #endregion

    void DeleteSavedData();

    bool IsLevelLocked(LevelNumber levelNumber);

    #region TUTORIALS
    bool IsTutorialViewed(LevelNumber levelNumber);
    void SetTutorialViewed(LevelNumber levelNumber);
    #endregion
}
