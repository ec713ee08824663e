// Stand-in for Spine and Spine.Unity: skin and animation names, Complete fired at the next Engine step.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        public Skeleton Skeleton { get; } = new Skeleton();

        public AnimationState AnimationState { get; } = new AnimationState();
    }
}

namespace Spine
{
    public class Skeleton
    {
        public string SkinName { get; private set; }

        public void SetSkin(string skinName)
        {
            SkinName = skinName;
        }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry(animationName);
            tracks[trackIndex] = entry;
            // Complete fires once, at the next Engine.Step, whatever the animation's length or the
            // loop flag; Spine fires it when each cycle of the animation ends.
            Engine.events.Add((Engine.step, entry.Fire));
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            tracks.TryGetValue(trackIndex, out TrackEntry entry);
            return entry;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry(string animationName)
        {
            AnimationName = animationName;
        }

        public string AnimationName { get; }

        public event AnimationState.TrackEntryDelegate Complete;

        internal void Fire()
        {
            Complete?.Invoke(this);
        }
    }
}
