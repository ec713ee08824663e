/// <summary>
/// The shape of a match, stored on its ElementMatches.
/// </summary>
public enum MatchShape
{
    HORIZONTAL,
    VERTICAL,
    TEE_SHAPE,
    L_SHAPE
}
