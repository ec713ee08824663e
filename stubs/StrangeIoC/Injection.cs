// Stand-in for StrangeIoC's injector: [Inject]/[PostConstruct], bindings and an injector that fills properties.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
    public InjectAttribute()
    {
    }

    public InjectAttribute(object name)
    {
        this.name = name;
    }

    public object name { get; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute
{
}

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToSingleton();
        IInjectionBinding ToName(object name);
    }

    public interface IInjectionBinder
    {
        IInjectionBinding Bind<T>();
        IInjectionBinding GetBinding(Type key, object name);
        T GetInstance<T>(object name = null);
        object GetInstance(Type key, object name = null);
        void Inject(object target);
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        internal readonly Type key;
        internal object name;
        internal Type concrete;
        internal bool singleton;
        internal bool hasInstance;
        internal object instance;

        internal InjectionBinding(Type key)
        {
            this.key = key;
            concrete = key;
        }

        public IInjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            instance = value;
            hasInstance = true;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            this.name = name;
            return this;
        }
    }

    public class InjectionBinder : IInjectionBinder
    {
        private readonly List<InjectionBinding> bindings = new List<InjectionBinding>();

        public IInjectionBinding Bind<T>()
        {
            InjectionBinding binding = new InjectionBinding(typeof(T));
            bindings.Add(binding);
            return binding;
        }

        public IInjectionBinding GetBinding(Type key, object name)
        {
            return bindings.FindLast(b => b.key == key && Equals(b.name, name));
        }

        public T GetInstance<T>(object name = null)
        {
            return (T)GetInstance(typeof(T), name);
        }

        public object GetInstance(Type key, object name = null)
        {
            InjectionBinding b = (InjectionBinding)GetBinding(key, name);
            if (b == null)
            {
                // A missing binding throws InvalidOperationException in this stub; StrangeIoC
                // throws its own InjectionException.
                throw new InvalidOperationException($"No binding for {key} named {name ?? "(none)"}");
            }
            // ToValue objects come back without injection here; StrangeIoC injects a ToValue
            // object's members on first retrieval unless told not to.
            if (b.hasInstance)
            {
                return b.instance;
            }
            object o = Activator.CreateInstance(b.concrete);
            if (b.singleton)
            {
                b.instance = o;
                b.hasInstance = true;
            }
            Inject(o);
            return o;
        }

        public void Inject(object target)
        {
            Type type = target.GetType();
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (Attribute.GetCustomAttribute(p, typeof(InjectAttribute), true) is InjectAttribute a)
                {
                    p.SetValue(target, GetInstance(p.PropertyType, a.name));
                }
            }
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (Attribute.IsDefined(m, typeof(PostConstructAttribute)))
                {
                    m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
        }
    }
}
