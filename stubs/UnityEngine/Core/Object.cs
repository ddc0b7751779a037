// Stand-in for the Unity engine: Object, the base of every engine object (fake-null, Instantiate, Destroy, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextInstanceID;
        internal static readonly SortedDictionary<int, Object> s_Live = new SortedDictionary<int, Object>();

        internal int m_InstanceID;
        internal bool m_Destroyed;
        private string m_Name;

        public Object()
        {
            // IDs count up from 1, so every object made here gets a positive ID, unlike Unity,
            // which gives objects created at runtime negative instance IDs.
            m_InstanceID = ++s_NextInstanceID;
            s_Live[m_InstanceID] = this;
        }

        public string name
        {
            get
            {
                Component component = this as Component;
                if (component != null && (object)component.m_GameObject != null)
                {
                    return component.m_GameObject.name;
                }
                return m_Name ?? string.Empty;
            }
            set
            {
                Component component = this as Component;
                if (component != null && (object)component.m_GameObject != null)
                {
                    component.m_GameObject.name = value;
                    return;
                }
                m_Name = value;
            }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return m_InstanceID;
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        public override bool Equals(object other)
        {
            Object otherObject = other as Object;
            if (otherObject == null && other != null && !(other is Object))
            {
                return false;
            }
            return CompareBaseObjects(this, otherObject);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        private static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null || lhs.m_Destroyed;
            bool rhsNull = (object)rhs == null || rhs.m_Destroyed;
            if (lhsNull && rhsNull)
            {
                return true;
            }
            if (lhsNull || rhsNull)
            {
                return false;
            }
            return ReferenceEquals(lhs, rhs);
        }

        public static implicit operator bool(Object exists)
        {
            return !CompareBaseObjects(exists, null);
        }

        public static bool operator ==(Object x, Object y)
        {
            return CompareBaseObjects(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !CompareBaseObjects(x, y);
        }

        internal Object CloneShallow()
        {
            return (Object)MemberwiseClone();
        }

        internal void AssignNewInstanceID()
        {
            m_InstanceID = ++s_NextInstanceID;
            m_Destroyed = false;
            s_Live[m_InstanceID] = this;
        }

        // Instantiate

        public static Object Instantiate(Object original)
        {
            return EngineStandIn.InstantiateObject(original, null, false, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return EngineStandIn.InstantiateObject(original, parent, false, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return EngineStandIn.InstantiateObject(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return EngineStandIn.InstantiateObject(original, null, true, true, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return EngineStandIn.InstantiateObject(original, parent, true, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }

        // Destroy

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj == null || obj.m_Destroyed)
            {
                return;
            }
            EngineStandIn.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if ((object)obj == null || obj.m_Destroyed)
            {
                return;
            }
            // allowDestroyingAssets is ignored: the object is destroyed whatever the flag says,
            // whereas Unity refuses to destroy an asset unless the flag is true.
            EngineStandIn.DestroyNow(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DestroyObject(Object obj, float t)
        {
            Destroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            EngineStandIn.MarkDontDestroyOnLoad(target);
        }

        // Find

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T), false);
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectOfType(type, false);
        }

        public static Object FindObjectOfType(Type type, bool includeInactive)
        {
            List<Object> found = EngineStandIn.FindObjects(type, includeInactive, true);
            return found.Count > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>(false);
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<Object> found = EngineStandIn.FindObjects(typeof(T), includeInactive, false);
            T[] result = new T[found.Count];
            for (int i = 0; i < found.Count; i++)
            {
                result[i] = (T)found[i];
            }
            return result;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return FindObjectsOfType(type, false);
        }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            List<Object> found = EngineStandIn.FindObjects(type, includeInactive, false);
            // An array of the asked type, as Unity makes it (so "as T[]" works).
            Object[] result = typeof(Object).IsAssignableFrom(type) ? (Object[])Array.CreateInstance(type, found.Count) : new Object[found.Count];
            for (int i = 0; i < found.Count; i++)
            {
                result[i] = found[i];
            }
            return result;
        }
    }
}
