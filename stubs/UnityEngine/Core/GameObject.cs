// Stand-in for the Unity engine: GameObject, with active state, tag, layer, components, scenes and Find.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly SortedDictionary<int, GameObject> s_All = new SortedDictionary<int, GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal int m_SceneHandle;
        internal bool m_IsAsset;
        private string m_Tag = "Untagged";
        private int m_Layer;

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            s_All[m_InstanceID] = this;
            m_IsAsset = EngineStandIn.CreatingAssets;
            m_SceneHandle = m_IsAsset ? 0 : EngineStandIn.CreationSceneHandle;
            Transform t = Transform.CreateFor(this);
            m_Transform = t;
            m_Components.Add(t);
        }

        public GameObject(string name, params Type[] components)
            : this(name)
        {
            if (components == null)
            {
                return;
            }
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer
        {
            get { return m_Layer; }
            // Any integer is stored as the layer here. Unity accepts only layers 0 to 31 and
            // reports an error for other values.
            set { m_Layer = value; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted as a tag here, and null or empty becomes "Untagged". Unity
            // raises an error for a tag that is not defined in the project's tag list.
            set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        public bool isStatic { get; set; }

        public bool CompareTag(string tag)
        {
            // A tag that is not defined just gives false here. Unity reports an error when asked
            // to compare with an undefined tag.
            return m_Tag == tag;
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf)
                {
                    return false;
                }
                Transform parent = m_Transform.m_Parent;
                return (object)parent == null || parent.m_GameObject.activeInHierarchy;
            }
        }

        [Obsolete("Use activeSelf/SetActive")]
        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        // Live: in a scene (not a prefab asset), active in the hierarchy and not destroyed.
        internal bool IsLive
        {
            get { return activeInHierarchy && !IsAssetObject; }
        }

        internal bool IsAssetObject
        {
            get { return m_Transform.root.m_GameObject.m_IsAsset; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            bool wasLive = IsLive;
            m_ActiveSelf = value;
            bool isLive = IsLive;
            if (!wasLive && isLive)
            {
                EngineStandIn.ActivateHierarchy(this);
            }
            else if (wasLive && !isLive)
            {
                EngineStandIn.DeactivateHierarchy(this);
            }
        }

        public Scene scene
        {
            get
            {
                GameObject root = m_Transform.root.m_GameObject;
                return new Scene(root.m_SceneHandle);
            }
        }

        // Components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return EngineStandIn.AddComponentTo(this, componentType);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if ((object)component != null && !component.m_Destroyed && type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in m_Components)
            {
                if ((object)component != null && !component.m_Destroyed && EngineStandIn.TypeNameMatches(component.GetType(), type))
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            GetComponents(result);
            return result.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component component in m_Components)
            {
                if ((object)component != null && !component.m_Destroyed && component is T)
                {
                    results.Add((T)(object)component);
                }
            }
        }

        // An array of the asked type, as Unity makes it (so "as T[]" works).
        private static Component[] TypedArray(Type type, List<Component> items)
        {
            Component[] result = typeof(Component).IsAssignableFrom(type) ? (Component[])Array.CreateInstance(type, items.Count) : new Component[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                result[i] = items[i];
            }
            return result;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return null;
            }
            Component own = GetComponent(type);
            if ((object)own != null)
            {
                return own;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                Component found = child.m_GameObject.GetComponentInChildren(type, includeInactive);
                if ((object)found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            GetComponentsInChildren(includeInactive, result);
            return result.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            List<Component> found = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, found);
            foreach (Component component in found)
            {
                results.Add((T)(object)component);
            }
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return TypedArray(type, found);
        }

        private void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component component in m_Components)
            {
                if ((object)component != null && !component.m_Destroyed && type.IsInstanceOfType(component))
                {
                    found.Add(component);
                }
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.m_GameObject.CollectInChildren(type, includeInactive, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T), false);
        }

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            Transform current = m_Transform;
            while ((object)current != null)
            {
                GameObject go = current.m_GameObject;
                if (includeInactive || go.activeInHierarchy)
                {
                    Component found = go.GetComponent(type);
                    if ((object)found != null)
                    {
                        return found;
                    }
                }
                current = current.m_Parent;
            }
            return null;
        }

        // Messages

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = EngineStandIn.SendMessageToObject(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = Broadcast(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        private bool Broadcast(string methodName, object parameter)
        {
            if (!activeInHierarchy)
            {
                return false;
            }
            bool received = EngineStandIn.SendMessageToObject(this, methodName, parameter);
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                received |= child.m_GameObject.Broadcast(methodName, parameter);
            }
            return received;
        }

        // Static finders

        public static GameObject Find(string name)
        {
            return EngineStandIn.FindGameObject(name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            // For a tag that no live object carries, including an undefined one, this gives null
            // here. Unity throws for a tag that is not defined.
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, while Unity throws an exception for a
            // tag that is not defined.
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in EngineStandIn.LiveGameObjects())
            {
                if (go.m_Tag == tag)
                {
                    result.Add(go);
                }
            }
            return result.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            return EngineStandIn.CreatePrimitive(type);
        }
    }
}
