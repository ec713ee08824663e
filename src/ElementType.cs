/// <summary>
/// The element kind written into an element's descriptor.
/// </summary>
public enum ElementType
{
    SIMPLE,
    BOOSTER,
    BLOCKER_BUSH
}
