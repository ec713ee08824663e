/// <summary>
/// The hand booster the player picked in the UI; NONE when none is.
/// </summary>
public class HandBoosterSelection
{
    public BoosterType Value { get; set; }

    public bool IsEmpty
    {
        get { return Value == BoosterType.NONE; }
    }
}
