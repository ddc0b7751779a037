using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Lornevel
{
    /// <summary>
    /// Delivers named messages to listeners, with zero to three typed arguments. A message keeps one
    /// signature: a listener or broadcast with other argument types is refused with an error.
    /// When a scene is unloaded (as a scene load that is not additive does with the scenes it replaces,
    /// before the new scene's objects wake), the listeners of every message that has not been marked
    /// permanent are dropped, so listeners of the scene that was left cannot be called any more, while
    /// those that the new scene's objects add in Awake stay.
    /// </summary>
    public class Messenger
    {
        private static readonly Messenger instance = new Messenger();

        private readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
        private readonly List<string> permanentMessages = new List<string>();

        private Messenger()
        {
        }

        public static Messenger Instance
        {
            get { return instance; }
        }

        #region Permanence and clean-up

        /// <summary>
        /// The listeners of a permanent message survive scene loads.
        /// </summary>
        public static void MarkAsPermanent(string eventType)
        {
            WatchSceneLoads();
            if (!instance.permanentMessages.Contains(eventType))
            {
                instance.permanentMessages.Add(eventType);
            }
        }

        /// <summary>
        /// Drops the listeners of every message that is not permanent.
        /// </summary>
        public static void Cleanup()
        {
            var messagesToRemove = new List<string>();
            foreach (KeyValuePair<string, Delegate> pair in instance.eventTable)
            {
                if (!instance.permanentMessages.Contains(pair.Key))
                {
                    messagesToRemove.Add(pair.Key);
                }
            }
            foreach (string message in messagesToRemove)
            {
                instance.eventTable.Remove(message);
            }
        }

        /// <summary>
        /// Subscribes the clean-up to scene unloads, once. Done again whenever listeners are added, so
        /// the subscription is back after the engine has dropped its event handlers (a restart).
        /// </summary>
        private static void WatchSceneLoads()
        {
            SceneManager.sceneUnloaded -= OnSceneUnloaded;
            SceneManager.sceneUnloaded += OnSceneUnloaded;
        }

        private static void OnSceneUnloaded(Scene scene)
        {
            Cleanup();
        }

        public void PrintEventTable()
        {
            var table = new StringBuilder();
            table.AppendLine("=== MESSENGER PrintEventTable ===");
            foreach (KeyValuePair<string, Delegate> pair in eventTable)
            {
                int count = pair.Value == null ? 0 : pair.Value.GetInvocationList().Length;
                table.AppendFormat("{0}\t{1}\t{2} listener(s){3}", pair.Key, DescribeSignature(pair.Value), count,
                    permanentMessages.Contains(pair.Key) ? "\tpermanent" : string.Empty);
                table.AppendLine();
            }
            Debug.Log(table.ToString());
        }

        #endregion

        #region AddListener

        public static void AddListener(string eventType, Callback handler)
        {
            instance.OnListenerAdding(eventType, handler);
        }

        public static void AddListener<T>(string eventType, Callback<T> handler)
        {
            instance.OnListenerAdding(eventType, handler);
        }

        /// <summary>
        /// Dialog listeners (of Messages.DialogEnded) may be given as a plain method name, without
        /// the argument type.
        /// </summary>
        public static void AddListener(string eventType, Callback<DialogMessageArgs> handler)
        {
            instance.OnListenerAdding(eventType, handler);
        }

        public static void AddListener<T, U>(string eventType, Callback<T, U> handler)
        {
            instance.OnListenerAdding(eventType, handler);
        }

        public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
        {
            instance.OnListenerAdding(eventType, handler);
        }

        #endregion

        #region RemoveListener

        public static void RemoveListener(string eventType, Callback handler)
        {
            instance.OnListenerRemoving(eventType, handler);
        }

        public static void RemoveListener<T>(string eventType, Callback<T> handler)
        {
            instance.OnListenerRemoving(eventType, handler);
        }

        public static void RemoveListener(string eventType, Callback<DialogMessageArgs> handler)
        {
            instance.OnListenerRemoving(eventType, handler);
        }

        public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
        {
            instance.OnListenerRemoving(eventType, handler);
        }

        public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler)
        {
            instance.OnListenerRemoving(eventType, handler);
        }

        #endregion

        #region Broadcast

        public static void Broadcast(string eventType)
        {
            Delegate d = instance.GetListeners(eventType);
            if (d == null)
            {
                return;
            }
            var callback = d as Callback;
            if (callback == null)
            {
                instance.ReportBroadcastMismatch(eventType, d, typeof(Callback));
                return;
            }
            callback();
        }

        public static void Broadcast<T>(string eventType, T arg1)
        {
            Delegate d = instance.GetListeners(eventType);
            if (d == null)
            {
                return;
            }
            var callback = d as Callback<T>;
            if (callback == null)
            {
                instance.DeliverToWiderListeners(eventType, d, typeof(Callback<T>), arg1);
                return;
            }
            callback(arg1);
        }

        public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
        {
            Delegate d = instance.GetListeners(eventType);
            if (d == null)
            {
                return;
            }
            var callback = d as Callback<T, U>;
            if (callback == null)
            {
                instance.DeliverToWiderListeners(eventType, d, typeof(Callback<T, U>), arg1, arg2);
                return;
            }
            callback(arg1, arg2);
        }

        public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
        {
            Delegate d = instance.GetListeners(eventType);
            if (d == null)
            {
                return;
            }
            var callback = d as Callback<T, U, V>;
            if (callback == null)
            {
                instance.DeliverToWiderListeners(eventType, d, typeof(Callback<T, U, V>), arg1, arg2, arg3);
                return;
            }
            callback(arg1, arg2, arg3);
        }

        #endregion

        #region Table upkeep

        private void OnListenerAdding(string eventType, Delegate handler)
        {
            if (eventType == null || handler == null)
            {
                Debug.LogError("Messenger: a listener needs a message name and a handler");
                return;
            }
            Delegate existing;
            eventTable.TryGetValue(eventType, out existing);
            if (existing != null && existing.GetType() != handler.GetType())
            {
                Debug.LogErrorFormat("Messenger: listener for \"{0}\" has signature {1}, but the message has {2}",
                    eventType, DescribeSignature(handler), DescribeSignature(existing));
                return;
            }
            // Delegates are immutable: a broadcast in progress keeps calling the list it started with.
            eventTable[eventType] = Delegate.Combine(existing, handler);
            WatchSceneLoads();
        }

        private void OnListenerRemoving(string eventType, Delegate handler)
        {
            if (eventType == null || handler == null)
            {
                return;
            }
            // Removing a listener that is not (or no longer) registered is allowed: objects remove
            // their listeners on destroy, after a scene load may already have dropped them.
            Delegate existing;
            if (!eventTable.TryGetValue(eventType, out existing) || existing == null)
            {
                return;
            }
            if (existing.GetType() != handler.GetType())
            {
                Debug.LogErrorFormat("Messenger: cannot remove listener for \"{0}\" with signature {1}, the message has {2}",
                    eventType, DescribeSignature(handler), DescribeSignature(existing));
                return;
            }
            Delegate remaining = Delegate.Remove(existing, handler);
            if (remaining == null)
            {
                eventTable.Remove(eventType);
            }
            else
            {
                eventTable[eventType] = remaining;
            }
        }

        private Delegate GetListeners(string eventType)
        {
            if (eventType == null)
            {
                return null;
            }
            Delegate d;
            eventTable.TryGetValue(eventType, out d);
            return d;
        }

        /// <summary>
        /// A broadcast whose argument types differ from the listeners' still reaches them when every
        /// argument fits the listeners' parameter (a derived class of it, for example).
        /// </summary>
        private void DeliverToWiderListeners(string eventType, Delegate listeners, Type broadcastType, params object[] args)
        {
            ParameterInfo[] parameters = listeners.GetType().GetMethod("Invoke").GetParameters();
            Type[] broadcastArguments = broadcastType.GetGenericArguments();
            bool fits = parameters.Length == args.Length;
            for (int i = 0; fits && i < parameters.Length; i++)
            {
                Type parameterType = parameters[i].ParameterType;
                fits = parameterType.IsAssignableFrom(broadcastArguments[i])
                    || (args[i] != null && parameterType.IsInstanceOfType(args[i]))
                    || (args[i] == null && !parameterType.IsValueType);
            }
            if (!fits)
            {
                ReportBroadcastMismatch(eventType, listeners, broadcastType);
                return;
            }
            try
            {
                listeners.DynamicInvoke(args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
            }
        }

        private void ReportBroadcastMismatch(string eventType, Delegate listeners, Type broadcastType)
        {
            Debug.LogErrorFormat("Messenger: broadcast of \"{0}\" with signature {1}, but its listeners have {2}",
                eventType, DescribeSignature(broadcastType), DescribeSignature(listeners));
        }

        private static string DescribeSignature(Delegate d)
        {
            return d == null ? "(none)" : DescribeSignature(d.GetType());
        }

        private static string DescribeSignature(Type delegateType)
        {
            if (!delegateType.IsGenericType)
            {
                return "()";
            }
            var names = new List<string>();
            foreach (Type argument in delegateType.GetGenericArguments())
            {
                names.Add(argument.Name);
            }
            return "(" + string.Join(", ", names.ToArray()) + ")";
        }

        #endregion
    }
}
