using System.Collections;
using UnityEngine;

public class MatchGameCommand
{
    [Inject]
    public IPlayer player { get; set; }

    [Inject]
    public Grid grid { get; set; }

    [Inject]
    public MatchGameViewInterface viewInterface { get; set; }

    [Inject]
    public GameRoot gameRoot { get; set; }

    public virtual void Execute()
    {
    }

    /// <summary>
    /// Commands are no MonoBehaviours: their coroutines run on the game's root.
    /// </summary>
    protected Coroutine StartCoroutine(IEnumerator routine)
    {
        return gameRoot.StartCoroutine(routine);
    }
}
