/// <summary>
/// Element colours; NONE is 0, and ElementCreator picks from the other six.
/// </summary>
public enum ElementColor
{
    NONE,
    RED,
    BLUE,
    GREEN,
    PURPLE,
    YELLOW,
    ORANGE
}
