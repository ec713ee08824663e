/// <summary>
/// LIVE is 0, the default, so a new element starts LIVE; only LIVE elements can be hit.
/// </summary>
public enum ElementStatus
{
    LIVE,
    CREATING,
    CLEARED
}
