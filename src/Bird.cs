/// <summary>
/// A map bird, identified by index, with the stars it requires.
/// </summary>
public class Bird
{
    public int Index { get; }
    public int RequiredStars { get; }

    public Bird(int index, int requiredStars)
    {
        Index = index;
        RequiredStars = requiredStars;
    }
}
