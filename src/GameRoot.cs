using UnityEngine;

/// <summary>
/// The object Unity loads first: it starts the game's context.
/// </summary>
public class GameRoot : MonoBehaviour
{
    public GameContext context;

    private void Awake()
    {
        context = new GameContext(this);
        context.Start();
    }
}
