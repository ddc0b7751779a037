// Stand-in for the Unity engine: the frame driver's messages (Awake, OnEnable, Start, Update, ... and SendMessage) by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineStandIn
    {
        private const BindingFlags kMethodFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Component> s_EngineUpdaters = new List<Component>();
        private static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_MethodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        private static readonly Dictionary<Type, bool> s_HasEngineUpdate = new Dictionary<Type, bool>();

        // [0] = the method with no parameter, [1] = the method with one parameter (most derived first).
        private static MethodInfo[] FindMessageMethods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!s_MethodCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo[]>();
                s_MethodCache[type] = byName;
            }
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found))
            {
                return found;
            }
            found = new MethodInfo[2];
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(kMethodFlags))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int count = method.GetParameters().Length;
                    if (count <= 1 && found[count] == null)
                    {
                        found[count] = method;
                    }
                }
            }
            byName[name] = found;
            return found;
        }

        internal static bool HasMessage(Type type, string name)
        {
            return FindMessageMethods(type, name)[0] != null;
        }

        // Calls a parameterless message on a script (private too); exceptions are logged. Returns its result.
        internal static object CallMessage(Object target, string name)
        {
            MethodInfo method = FindMessageMethods(target.GetType(), name)[0];
            if (method == null)
            {
                return null;
            }
            return Call(method, target, null);
        }

        private static object Call(MethodInfo method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        private static object[] MakeArgs(MethodInfo method, object value)
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 0)
            {
                return null;
            }
            Type parameterType = parameters[0].ParameterType;
            if (value == null)
            {
                return new[] { parameterType.IsValueType ? Activator.CreateInstance(parameterType) : null };
            }
            if (!parameterType.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(parameterType))
            {
                try
                {
                    value = Convert.ChangeType(value, parameterType, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                }
            }
            return new[] { value };
        }

        // Finds the receiver method for SendMessage/Invoke: with an argument the one-parameter form first.
        private static MethodInfo FindReceiver(Type type, string name, bool hasValue)
        {
            MethodInfo[] methods = FindMessageMethods(type, name);
            if (hasValue)
            {
                return methods[1] ?? methods[0];
            }
            return methods[0] ?? methods[1];
        }

        internal static bool SendMessageToObject(GameObject go, string methodName, object value)
        {
            if ((object)go == null || go.m_Destroyed || !go.activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component component in go.m_Components.ToArray())
            {
                MonoBehaviour mb = component as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                MethodInfo method = FindReceiver(mb.GetType(), methodName, value != null);
                if (method == null)
                {
                    continue;
                }
                received = true;
                Call(method, mb, MakeArgs(method, value));
            }
            return received;
        }

        internal static bool TypeNameMatches(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                if (t.Name == name || t.FullName == name)
                {
                    return true;
                }
            }
            return false;
        }

        internal static IEnumerator CallCoroutineMethod(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo method = FindReceiver(mb.GetType(), methodName, value != null);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Call(method, mb, MakeArgs(method, value)) as IEnumerator;
        }

        // Component registration and lifecycle

        internal static void RegisterComponent(Component component)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if ((object)mb != null)
            {
                s_Behaviours.Add(mb);
                return;
            }
            Type type = component.GetType();
            bool hasUpdate;
            if (!s_HasEngineUpdate.TryGetValue(type, out hasUpdate))
            {
                MethodInfo method = type.GetMethod("StandInUpdate", BindingFlags.Instance | BindingFlags.NonPublic);
                hasUpdate = method != null && method.DeclaringType != typeof(Component);
                s_HasEngineUpdate[type] = hasUpdate;
            }
            if (hasUpdate)
            {
                s_EngineUpdaters.Add(component);
            }
        }

        private static void UnregisterComponent(Component component)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if ((object)mb != null)
            {
                RemoveReference(s_Behaviours, mb);
                RemoveReference(s_StartQueue, mb);
                StopAllCoroutinesOn(mb);
                CancelInvokes(mb, null);
            }
            else
            {
                RemoveReference(s_EngineUpdaters, component);
            }
            Object.s_Live.Remove(component.m_InstanceID);
        }

        // List.Remove would compare with Object.Equals, under which all destroyed objects are equal (fake null).
        internal static void RemoveReference<T>(List<T> list, T item) where T : class
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (ReferenceEquals(list[i], item))
                {
                    list.RemoveAt(i);
                    return;
                }
            }
        }

        internal static Component AddComponentTo(GameObject go, Type componentType)
        {
            if (componentType == null)
            {
                Debug.LogError("AddComponent asking for invalid type");
                return null;
            }
            if ((object)go == null || go.m_Destroyed)
            {
                return null;
            }
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType.FullName);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType.IsInstanceOfType(go.m_Transform))
                {
                    return go.m_Transform;
                }
                return ReplaceTransform(go, componentType);
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true))
            {
                foreach (Component existing in go.m_Components)
                {
                    if (!existing.m_Destroyed && existing.GetType() == componentType)
                    {
                        Debug.LogWarning("The component " + componentType.Name + " can't be added because " + go.name + " already contains the same component.");
                        return null;
                    }
                }
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && (object)go.GetComponent(required) == null)
                    {
                        AddComponentTo(go, required);
                    }
                }
            }
            Component component;
            try
            {
                component = (Component)Activator.CreateInstance(componentType, true);
            }
            catch (Exception e)
            {
                Debug.LogException(e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                return null;
            }
            component.m_GameObject = go;
            go.m_Components.Add(component);
            RegisterComponent(component);
            if (go.IsLive)
            {
                AwakeComponent(component);
            }
            return component;
        }

        private static Component ReplaceTransform(GameObject go, Type transformType)
        {
            Transform old = go.m_Transform;
            Transform replacement = (Transform)Activator.CreateInstance(transformType, true);
            replacement.m_GameObject = go;
            replacement.m_LocalPosition = old.m_LocalPosition;
            replacement.m_LocalRotation = old.m_LocalRotation;
            replacement.m_LocalScale = old.m_LocalScale;
            replacement.m_Parent = old.m_Parent;
            replacement.m_Children = old.m_Children;
            foreach (Transform child in replacement.m_Children)
            {
                child.m_Parent = replacement;
            }
            if ((object)old.m_Parent != null)
            {
                int index = old.m_Parent.m_Children.IndexOf(old);
                old.m_Parent.m_Children[index] = replacement;
            }
            go.m_Components[go.m_Components.IndexOf(old)] = replacement;
            go.m_Transform = replacement;
            old.m_Destroyed = true;
            old.m_Children = new List<Transform>();
            Object.s_Live.Remove(old.m_InstanceID);
            RegisterComponent(replacement);
            return replacement;
        }

        // Sends Awake (once) and OnEnable (when enabled) to a component of a live object, and queues Start.
        internal static void AwakeComponent(Component component)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if ((object)mb == null)
            {
                if (!component.m_Awoken)
                {
                    component.m_Awoken = true;
                    Guard(component.StandInAwake);
                }
                Behaviour behaviour = component as Behaviour;
                if (!component.m_EnableSent && ((object)behaviour == null || behaviour.m_Enabled) && !component.m_Destroyed && component.m_GameObject.IsLive)
                {
                    component.m_EnableSent = true;
                    Guard(component.StandInOnEnable);
                }
                return;
            }
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallMessage(mb, "Awake");
                if (mb.m_Destroyed || !mb.m_GameObject.IsLive)
                {
                    return;
                }
            }
            if (mb.m_Enabled && !mb.m_EnableSent)
            {
                mb.m_EnableSent = true;
                CallMessage(mb, "OnEnable");
            }
            QueueStart(mb);
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private static void QueueStart(MonoBehaviour mb)
        {
            if (!mb.m_Started && !mb.m_StartQueued)
            {
                mb.m_StartQueued = true;
                s_StartQueue.Add(mb);
            }
        }

        private static void DisableComponent(Component component)
        {
            if (!component.m_EnableSent)
            {
                return;
            }
            component.m_EnableSent = false;
            MonoBehaviour mb = component as MonoBehaviour;
            if ((object)mb != null)
            {
                CallMessage(mb, "OnDisable");
            }
            else
            {
                Guard(component.StandInOnDisable);
            }
        }

        internal static void OnEnabledChanged(Behaviour behaviour)
        {
            GameObject go = behaviour.m_GameObject;
            if ((object)go == null || behaviour.m_Destroyed || !go.IsLive)
            {
                return;
            }
            if (behaviour.m_Enabled)
            {
                AwakeComponent(behaviour);
            }
            else
            {
                DisableComponent(behaviour);
            }
        }

        private static void CollectLiveSubtree(GameObject go, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_ActiveSelf && !child.m_GameObject.m_Destroyed)
                {
                    CollectLiveSubtree(child.m_GameObject, result);
                }
            }
        }

        // go went from not live to live: Awake/OnEnable for the subtree.
        internal static void ActivateHierarchy(GameObject go)
        {
            List<GameObject> objects = new List<GameObject>();
            CollectLiveSubtree(go, objects);
            foreach (GameObject each in objects)
            {
                foreach (Component component in each.m_Components.ToArray())
                {
                    if (component.m_Destroyed || !each.IsLive)
                    {
                        continue;
                    }
                    AwakeComponent(component);
                }
            }
        }

        // go went from live to not live: OnDisable for the subtree, its coroutines stop.
        internal static void DeactivateHierarchy(GameObject go)
        {
            List<GameObject> objects = new List<GameObject>();
            CollectLiveSubtree(go, objects);
            foreach (GameObject each in objects)
            {
                foreach (Component component in each.m_Components.ToArray())
                {
                    if (component.m_Destroyed)
                    {
                        continue;
                    }
                    DisableComponent(component);
                    MonoBehaviour mb = component as MonoBehaviour;
                    if ((object)mb != null)
                    {
                        StopAllCoroutinesOn(mb);
                    }
                }
            }
        }

        /// <summary>
        /// Only scripts on this transform's own GameObject get the message here; Unity also sends
        /// OnTransformParentChanged to the scripts of its descendants, whose indirect parent
        /// changed.
        /// </summary>
        internal static void OnTransformParentChanged(Transform transform)
        {
            GameObject go = transform.m_GameObject;
            if (go.IsLive)
            {
                foreach (Component component in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = component as MonoBehaviour;
                    if ((object)mb != null && !mb.m_Destroyed)
                    {
                        CallMessage(mb, "OnTransformParentChanged");
                    }
                }
            }
        }

        private static bool IsRunnable(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && (object)mb.m_GameObject != null && mb.m_GameObject.IsLive;
        }

        internal static void RunPendingStarts()
        {
            for (int pass = 0; pass < 100 && s_StartQueue.Count > 0; pass++)
            {
                List<MonoBehaviour> ready = new List<MonoBehaviour>();
                for (int i = s_StartQueue.Count - 1; i >= 0; i--)
                {
                    MonoBehaviour mb = s_StartQueue[i];
                    if (mb.m_Destroyed || mb.m_Started)
                    {
                        mb.m_StartQueued = false;
                        s_StartQueue.RemoveAt(i);
                    }
                    else if (IsRunnable(mb))
                    {
                        ready.Add(mb);
                        mb.m_StartQueued = false;
                        s_StartQueue.RemoveAt(i);
                    }
                }
                if (ready.Count == 0)
                {
                    return;
                }
                ready.Reverse();
                foreach (MonoBehaviour mb in ready)
                {
                    if (mb.m_Destroyed || mb.m_Started)
                    {
                        continue;
                    }
                    mb.m_Started = true;
                    object result = CallMessage(mb, "Start");
                    IEnumerator routine = result as IEnumerator;
                    if (routine != null && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
                    {
                        StartCoroutineOn(mb, routine, "Start");
                    }
                }
            }
        }

        private static void CallOnAll(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && IsRunnable(mb) && HasMessage(mb.GetType(), message))
                {
                    CallMessage(mb, message);
                }
            }
        }

        private static void UpdateEngineComponents()
        {
            foreach (Component component in s_EngineUpdaters.ToArray())
            {
                if (component.m_Destroyed || (object)component.m_GameObject == null || !component.m_GameObject.IsLive)
                {
                    continue;
                }
                Behaviour behaviour = component as Behaviour;
                if ((object)behaviour != null && !behaviour.m_Enabled)
                {
                    continue;
                }
                Guard(component.StandInUpdate);
            }
        }
    }
}
