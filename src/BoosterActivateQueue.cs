using System.Collections.Generic;
using strange.extensions.injector.api;

public class BoosterActivateQueue
{
    private Queue<IBoostable> boosters = new Queue<IBoostable>();

    [Inject]
    public IInjectionBinder injectionBinder { get; set; }

    public void Push(IBoostable booster)
    {
        boosters.Enqueue(booster);
    }

    public int Count()
    {
        return boosters.Count;
    }

    /// <summary>
    /// Fires the boosters in the order pushed, including those pushed while it runs; one cleared in
    /// the meantime is skipped.
    /// </summary>
    public void Execute(bool animated)
    {
        while (boosters.Count > 0)
        {
            IBoostable booster = boosters.Dequeue();
            if (((IElement)booster).Status == ElementStatus.LIVE)
            {
                injectionBinder.GetInstance<BoosterCommand>(booster.BoosterType).activate(booster);
            }
        }
    }
}
