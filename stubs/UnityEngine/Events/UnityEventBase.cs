// Stand-in for the Unity engine: UnityEventBase, the runtime listeners and the persistent (inspector) calls behind every UnityEvent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    /// <summary>
    /// A call wired in the editor, kept as data: the method of the target object (a component or asset) that the
    /// event calls. In the plain JSON form: {"calls":[{"target":{"ref":"Path","type":"ClassName"},
    /// "method":"OnClicked", "argument":<number|string|bool> or "objectArgument":{...}}]}. Without an argument the
    /// method gets the event's own arguments when it takes them, else none.
    /// </summary>
    [Serializable]
    public sealed class PersistentCall
    {
        public Object target;
        public string method = string.Empty;
        public object argument;
        public Object objectArgument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        private const BindingFlags kMethodFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        [SerializeField] private PersistentCall[] m_Calls = new PersistentCall[0];

        private List<Delegate> m_Listeners = new List<Delegate>();
        private WeakReference m_Self;

        /// <summary>As in Unity, a copy made by Instantiate keeps the persistent calls but not the runtime listeners.</summary>
        private List<Delegate> Listeners
        {
            get
            {
                if (m_Self == null || !ReferenceEquals(m_Self.Target, this))
                {
                    if (m_Self != null)
                    {
                        m_Listeners = new List<Delegate>();
                    }
                    m_Self = new WeakReference(this);
                }
                return m_Listeners;
            }
        }

        protected void AddDelegate(Delegate d)
        {
            if (d != null)
            {
                Listeners.Add(d);
            }
        }

        /// <summary>A copy of the runtime listeners, so a listener may add or remove listeners while the event runs.</summary>
        protected Delegate[] Snapshot()
        {
            return Listeners.ToArray();
        }

        /// <summary>Runs the persistent calls (before the runtime listeners, as Unity does).</summary>
        protected void InvokePersistent(object[] eventArgs)
        {
            if (m_Calls == null)
            {
                return;
            }
            foreach (PersistentCall call in (PersistentCall[])m_Calls.Clone())
            {
                if (call == null || call.target == null || string.IsNullOrEmpty(call.method))
                {
                    continue;
                }
                object[] args;
                MethodInfo method = FindMethod(call, eventArgs, out args);
                if (method == null)
                {
                    Debug.LogWarning("UnityEvent: no method " + call.target.GetType().Name + "." + call.method + " for a persistent call");
                    continue;
                }
                try
                {
                    method.Invoke(call.target, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
                }
            }
        }

        private static MethodInfo FindMethod(PersistentCall call, object[] eventArgs, out object[] args)
        {
            args = new object[0];
            MethodInfo[] methods = call.target.GetType().GetMethods(kMethodFlags);
            bool hasArgument = call.argument != null || (object)call.objectArgument != null;
            if (hasArgument)
            {
                foreach (MethodInfo method in methods)
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name != call.method || parameters.Length != 1)
                    {
                        continue;
                    }
                    object value;
                    if (TryConvert((object)call.objectArgument ?? call.argument, parameters[0].ParameterType, out value))
                    {
                        args = new[] { value };
                        return method;
                    }
                }
            }
            foreach (MethodInfo method in methods)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != call.method || parameters.Length != eventArgs.Length || eventArgs.Length == 0)
                {
                    continue;
                }
                bool fits = true;
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (eventArgs[i] != null && !parameters[i].ParameterType.IsInstanceOfType(eventArgs[i]))
                    {
                        fits = false;
                    }
                }
                if (fits)
                {
                    args = eventArgs;
                    return method;
                }
            }
            foreach (MethodInfo method in methods)
            {
                if (method.Name == call.method && method.GetParameters().Length == 0)
                {
                    return method;
                }
            }
            // Last fallback: a one-parameter method gets its type's default (0, false or null).
            // Unity never guesses; it calls the method chosen by the mode stored with the
            // persistent call.
            foreach (MethodInfo method in methods)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name == call.method && parameters.Length == 1)
                {
                    Type type = parameters[0].ParameterType;
                    args = new[] { type.IsValueType ? Activator.CreateInstance(type) : null };
                    return method;
                }
            }
            return null;
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            if (value == null)
            {
                return !type.IsValueType;
            }
            if (type.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            try
            {
                if (type.IsEnum)
                {
                    result = value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                    return true;
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                {
                    result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public override string ToString()
        {
            return base.ToString() + " " + GetType().FullName;
        }
    }
}
