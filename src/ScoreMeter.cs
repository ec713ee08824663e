/// <summary>
/// Adds 60 points per counted match; a Count of 3 adds 180.
/// </summary>
public class ScoreMeter
{
    private const int POINTS_PER_ELEMENT = 60;

    public int Score { get; private set; }

    public void score(ElementMatches matches)
    {
        Score += matches.Count * POINTS_PER_ELEMENT;
    }
}
