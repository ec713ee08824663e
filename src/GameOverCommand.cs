/// <summary>
/// Ends a game: it records the meter's score as the last played score, keeps it as the level's best
/// only when higher, then shows the result.
/// </summary>
public class GameOverCommand : MatchGameCommand
{
    [Inject]
    public ScoreMeter scoreMeter { get; set; }

    public void Execute(GameResult result)
    {
        player.LastPlayedScore = scoreMeter.Score;
        if (scoreMeter.Score > player.GetScore(player.LevelNumber))
        {
            player.SetScore(player.LevelNumber, scoreMeter.Score);
        }
        viewInterface.onGameOver(result);
    }
}
