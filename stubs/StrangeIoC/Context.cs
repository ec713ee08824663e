// Stand-in for StrangeIoC's Context and View: the first context injects views as they awake.
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public abstract class Context
    {
        public static Context firstContext;
        internal static readonly List<object> waiting = new List<object>();

        protected Context(object contextView)
        {
            this.contextView = contextView;
        }

        public IInjectionBinder injectionBinder { get; } = new InjectionBinder();

        public object contextView { get; }

        protected abstract void mapBindings();

        public void Start()
        {
            mapBindings();
            firstContext = this;
            object[] views = waiting.ToArray();
            waiting.Clear();
            foreach (object view in views)
            {
                injectionBinder.Inject(view);
            }
        }
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        protected virtual void Awake()
        {
            if (Context.firstContext == null)
            {
                Context.waiting.Add(this);
            }
            else
            {
                Context.firstContext.injectionBinder.Inject(this);
            }
        }

        /// <summary>
        /// Empty in this stub; StrangeIoC's View tries again in Start to register with a context if
        /// Awake did not.
        /// </summary>
        protected virtual void Start()
        {
        }
    }
}
