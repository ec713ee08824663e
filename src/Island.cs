/// <summary>
/// A map island's levels, first to last inclusive; Player counts levels and sums stars over these
/// ranges.
/// </summary>
public class Island
{
    public MapNumber MapNumber { get; }
    public LevelNumber FirstLevelNumber { get; }
    public LevelNumber LastLevelNumber { get; }

    public Island(MapNumber mapNumber, LevelNumber firstLevelNumber, LevelNumber lastLevelNumber)
    {
        MapNumber = mapNumber;
        FirstLevelNumber = firstLevelNumber;
        LastLevelNumber = lastLevelNumber;
    }
}
