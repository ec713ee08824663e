/*
 * Covers the payout colour map, the payout prefab provider and the loading-view subject's observer
 * list. Recorder appends its name and the subject's state to a shared log, and can detach itself
 * during the callback. This lets one scenario show notification order, duplicate attaches,
 * self-removal and repeated states together.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static ElementColor;

public class PayoutTests
{
    private sealed class Recorder : ObserverInterface
    {
        public string name;
        public List<string> log;
        /// <summary>
        /// When set, the recorder detaches itself from inside Update, so it hears only the first
        /// notification.
        /// </summary>
        public bool leave;

        public void Update(ObservationSubjectInterface subject)
        {
            log.Add(name + " " + ((LoadingViewSubject)subject).GetState());
            if (leave)
            {
                subject.Detach(this);
            }
        }
    }

    [Fact]
    public void ColorMapGivesEachColourItsIndex()
    {
        var map = new ElementPayoutColorMap();
        var colors = new List<Color>();
        // Inserting at each given index rebuilds the list in index order. The second call, with a
        // null visitor, must neither throw nor add entries.
        map.VisitEachColor((index, color) => colors.Insert(index, color));
        map.VisitEachColor(null);
        // Eight distinct colours are expected, with white at index 0.
        Assert.Equal((8, 8), (colors.Count, new HashSet<Color>(colors).Count));
        Assert.Equal((Color.white, new Color(1.0f, 0.32f, 0.41f)), (colors[0], colors[1]));

        var keys = new[] { RED, BLUE, GREEN, PURPLE, YELLOW, ORANGE, NONE };
        Color found;
        // The six simple colours map to indexes 1 to 6, a bush blocker with colour NONE maps to 7,
        // and a booster gets 0 and white.
        for (int i = 0; i < keys.Length; i++)
        {
            var type = i < 6 ? ElementType.SIMPLE : ElementType.BLOCKER_BUSH;
            Assert.Equal((i + 1, colors[i + 1]), (map.GetColor(new ElementDescriptor(type, keys[i], 0), out found), found));
        }
        Assert.Equal((0, Color.white), (map.GetColor(new ElementDescriptor(ElementType.BOOSTER, RED, (int)BoosterType.SQUARE), out found), found));
    }

    [Fact]
    public void PrefabProviderHandsOnThePayoutView()
    {
        var provider = new GameScene().Get<ElementPayoutPrefabProvider>();
        Assert.Equal("element-payout-view", provider.fetch().name);
        // Repeated fetches return the same object.
        Assert.Same(provider.fetch(), provider.fetch());
    }

    [Fact]
    public void LoadingSubjectTellsObserversInOrderOnChange()
    {
        var subject = new GameScene().Get<LoadingViewSubject>();
        var log = new List<string>();
        var a = new Recorder { name = "a", log = log };
        var b = new Recorder { name = "b", log = log };
        subject.Attach(b);
        subject.Attach(new Recorder { name = "c", log = log, leave = true });
        subject.Attach(a);
        subject.Attach(b);
        subject.Attach(null);
        // Neither NONE nor the repeated SHOW is logged, so only real changes notify. b, attached
        // twice, hears each change once, the null observer is skipped, c leaves after its first
        // call, and a detached b hears no HIDE.
        subject.SetState(LoadingViewSubject.State.NONE);
        subject.SetState(LoadingViewSubject.State.SHOW);
        subject.SetState(LoadingViewSubject.State.SHOW);
        subject.Detach(b);
        subject.SetState(LoadingViewSubject.State.HIDE);
        Assert.Equal(new[] { "b SHOW", "c SHOW", "a SHOW", "a HIDE" }, log);
    }
}
