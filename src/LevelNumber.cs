/// <summary>
/// Wraps a level number as its own type, converted to and from int only by explicit casts.
/// </summary>
public struct LevelNumber
{
    private int value;

    public static explicit operator int(LevelNumber levelNumber)
    {
        return levelNumber.value;
    }

    public static explicit operator LevelNumber(int value)
    {
        return new LevelNumber { value = value };
    }
}
