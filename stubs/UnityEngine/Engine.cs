// Stand-in for Unity's player loop and Time: the host moves the clock on with Engine.Step.
using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using strange.extensions.context.impl;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Engine
    {
        internal static readonly List<Component> scene = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Tweener> tweens = new List<Tweener>();
        internal static readonly List<(int step, Action fire)> events = new List<(int step, Action fire)>();
        internal static int step;
        private static List<Component> starts = new List<Component>();

        internal static void Add(Component c)
        {
            scene.Add(c);
            starts.Add(c);
            // Awake runs on being added even if the GameObject is inactive; Unity defers Awake and
            // Start until the object is active.
            Call(c, "Awake");
        }

        public static void Step(float deltaTime = 0.1f)
        {
            step++;
            // Time.time moves only by the deltaTime given here; in Unity it follows real elapsed
            // frame time.
            Time.time += deltaTime;
            List<Component> due = starts;
            starts = new List<Component>();
            due.ForEach(c => Call(c, "Start"));
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.Due)
                {
                    c.Next();
                }
            }
            coroutines.RemoveAll(c => c.done);
            List<Tweener> ended = tweens.FindAll(t => Time.time >= t.End);
            tweens.RemoveAll(ended.Contains);
            ended.ForEach(t => t.apply());
            var fired = events.FindAll(e => e.step < step);
            events.RemoveAll(e => e.step < step);
            fired.ForEach(e => e.fire());
        }

        public static void Reset()
        {
            scene.Clear();
            coroutines.Clear();
            tweens.Clear();
            events.Clear();
            starts.Clear();
            Time.time = 0;
            Context.firstContext = null;
            Context.waiting.Clear();
        }

        private static void Call(object target, string method)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, flags, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
