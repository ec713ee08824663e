// Stand-in for UnityEngine's MonoBehaviour, Coroutine and WaitForSeconds: coroutines resumed by Engine.Step.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            c.Next();
            if (!c.done)
            {
                // Coroutines keep running here after their GameObject is deactivated; Unity stops
                // them when it is.
                Engine.coroutines.Add(c);
            }
            return c;
        }
    }

    public class Coroutine
    {
        private readonly IEnumerator routine;
        private object wait;
        private float yieldTime;
        private int yieldStep;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool Due => yieldStep < Engine.step
            && (wait is WaitForSeconds w ? Time.time >= yieldTime + w.seconds : !(wait is Coroutine c) || c.done);

        internal void Next()
        {
            done = !routine.MoveNext();
            wait = done ? null : routine.Current;
            yieldTime = Time.time;
            yieldStep = Engine.step;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
