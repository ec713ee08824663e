/// <summary>
/// Booster kinds; each value's number doubles as a booster element's descriptor variant.
/// </summary>
public enum BoosterType
{
    NONE,
    STRIPE_HORIZONTAL,
    STRIPE_VERTICAL,
    DIAGONALS,
    SQUARE,
    SUPER_COLOR,
    HUMMER,
    FOX,
    BIRD,
    OCTOPUS
}
