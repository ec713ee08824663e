/// <summary>
/// Wraps a map number as its own type, converted only through explicit int casts.
/// </summary>
public struct MapNumber
{
    private int value;

    public static explicit operator int(MapNumber mapNumber)
    {
        return mapNumber.value;
    }

    public static explicit operator MapNumber(int value)
    {
        return new MapNumber { value = value };
    }
}
