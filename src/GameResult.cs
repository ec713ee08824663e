/// <summary>
/// Game outcomes; the view shows one by its name.
/// </summary>
public enum GameResult
{
    LEVEL_COMPLETED
}
