// Stand-in for the Unity engine: the frame driver's object handling (Destroy, Find, Instantiate, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class EngineStandIn
    {
        private sealed class DestroyEntry
        {
            public Object target;
            public float time;
        }

        private static readonly List<DestroyEntry> s_DestroyQueue = new List<DestroyEntry>();

        internal static void QueueDestroy(Object obj, float delay)
        {
            DestroyEntry entry = new DestroyEntry();
            entry.target = obj;
            entry.time = Time.time + Math.Max(0f, delay);
            s_DestroyQueue.Add(entry);
        }

        private static void ProcessDestroyQueue()
        {
            if (s_DestroyQueue.Count == 0)
            {
                return;
            }
            foreach (DestroyEntry entry in s_DestroyQueue.ToArray())
            {
                if (entry.time <= Time.time)
                {
                    s_DestroyQueue.Remove(entry);
                    if (!entry.target.m_Destroyed)
                    {
                        DestroyNow(entry.target);
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Transform transform = obj as Transform;
            if ((object)transform != null && (object)transform.m_GameObject != null && !transform.m_GameObject.m_Destroyed)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            Component component = obj as Component;
            if ((object)component != null)
            {
                DestroyComponent(component);
                return;
            }
            if (obj is ScriptableObject)
            {
                CallMessage(obj, "OnDisable");
                CallMessage(obj, "OnDestroy");
            }
            obj.m_Destroyed = true;
            Object.s_Live.Remove(obj.m_InstanceID);
        }

        private static void CollectSubtree(GameObject go, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                CollectSubtree(child.m_GameObject, result);
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = new List<GameObject>();
            CollectSubtree(go, all);
            foreach (GameObject each in all)
            {
                foreach (Component component in each.m_Components.ToArray())
                {
                    if (!component.m_Destroyed)
                    {
                        DisableComponent(component);
                    }
                }
            }
            foreach (GameObject each in all)
            {
                foreach (Component component in each.m_Components.ToArray())
                {
                    if (!component.m_Destroyed && component.m_Awoken)
                    {
                        SendDestroy(component);
                    }
                }
            }
            Transform parent = go.m_Transform.m_Parent;
            if ((object)parent != null)
            {
                go.m_SceneHandle = go.m_Transform.root.m_GameObject.m_SceneHandle;
                RemoveReference(parent.m_Children, go.m_Transform);
            }
            foreach (GameObject each in all)
            {
                foreach (Component component in each.m_Components)
                {
                    if (!component.m_Destroyed)
                    {
                        component.m_Destroyed = true;
                        UnregisterComponent(component);
                    }
                }
                each.m_Destroyed = true;
                Object.s_Live.Remove(each.m_InstanceID);
                GameObject.s_All.Remove(each.m_InstanceID);
            }
        }

        private static void SendDestroy(Component component)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if ((object)mb != null)
            {
                CallMessage(mb, "OnDestroy");
            }
            else
            {
                Guard(component.StandInOnDestroy);
            }
        }

        private static void DestroyComponent(Component component)
        {
            GameObject go = component.m_GameObject;
            DisableComponent(component);
            if (component.m_Awoken)
            {
                SendDestroy(component);
            }
            if ((object)go != null)
            {
                RemoveReference(go.m_Components, component);
            }
            component.m_Destroyed = true;
            UnregisterComponent(component);
        }

        internal static void MarkDontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null)
            {
                Component component = target as Component;
                if ((object)component != null)
                {
                    go = component.m_GameObject;
                }
            }
            if ((object)go == null || go.m_Destroyed)
            {
                return;
            }
            if ((object)go.m_Transform.m_Parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_SceneHandle = SceneManager.DontDestroyOnLoadHandle;
        }

        // Find

        internal static List<GameObject> LiveGameObjects()
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in GameObject.s_All.Values)
            {
                if (!go.m_Destroyed && go.IsLive)
                {
                    result.Add(go);
                }
            }
            return result;
        }

        internal static List<Object> FindObjects(Type type, bool includeInactive, bool firstOnly)
        {
            List<Object> result = new List<Object>();
            if (type == null)
            {
                return result;
            }
            bool gameObjects = type == typeof(GameObject);
            bool components = typeof(Component).IsAssignableFrom(type) || type.IsInterface;
            if (gameObjects || components)
            {
                foreach (GameObject go in GameObject.s_All.Values)
                {
                    if (go.m_Destroyed || go.IsAssetObject || (!includeInactive && !go.activeInHierarchy))
                    {
                        continue;
                    }
                    if (gameObjects)
                    {
                        result.Add(go);
                    }
                    else
                    {
                        foreach (Component component in go.m_Components)
                        {
                            if (!component.m_Destroyed && type.IsInstanceOfType(component))
                            {
                                result.Add(component);
                                if (firstOnly)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (firstOnly && result.Count > 0)
                    {
                        return result;
                    }
                }
                if (!type.IsInterface)
                {
                    return result;
                }
            }
            foreach (Object o in Object.s_Live.Values)
            {
                if (o.m_Destroyed || o is GameObject || o is Component || !type.IsInstanceOfType(o))
                {
                    continue;
                }
                result.Add(o);
                if (firstOnly)
                {
                    break;
                }
            }
            return result;
        }

        internal static GameObject FindGameObject(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in LiveGameObjects())
                {
                    if (go.name == name)
                    {
                        return go;
                    }
                }
                return null;
            }
            bool rootOnly = name.StartsWith("/", StringComparison.Ordinal);
            string trimmed = name.TrimStart('/');
            int slash = trimmed.IndexOf('/');
            string first = slash < 0 ? trimmed : trimmed.Substring(0, slash);
            string rest = slash < 0 ? string.Empty : trimmed.Substring(slash + 1);
            foreach (GameObject go in LiveGameObjects())
            {
                if (go.name != first || (rootOnly && (object)go.m_Transform.m_Parent != null))
                {
                    continue;
                }
                Transform found = rest.Length == 0 ? go.m_Transform : go.m_Transform.Find(rest);
                if ((object)found != null && found.m_GameObject.IsLive)
                {
                    return found.m_GameObject;
                }
            }
            return null;
        }

        internal static List<GameObject> RootsOfScene(int handle)
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in GameObject.s_All.Values)
            {
                if (!go.m_Destroyed && !go.m_IsAsset && (object)go.m_Transform.m_Parent == null && go.m_SceneHandle == handle)
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        internal static int RootSiblingIndex(Transform transform)
        {
            return RootsOfScene(transform.m_GameObject.m_SceneHandle).IndexOf(transform.m_GameObject);
        }

        /// <summary>
        /// Unity's CreatePrimitive also gives the MeshFilter the primitive's built-in mesh and
        /// gives the renderer a default material. This stub sets no mesh or material; it only adds
        /// the components. It also skips, without any message, each of the three component classes
        /// that this assembly does not define.
        /// </summary>
        internal static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            string collider;
            switch (type)
            {
                case PrimitiveType.Sphere:
                    collider = "SphereCollider";
                    break;
                case PrimitiveType.Capsule:
                case PrimitiveType.Cylinder:
                    collider = "CapsuleCollider";
                    break;
                case PrimitiveType.Cube:
                    collider = "BoxCollider";
                    break;
                default:
                    collider = "MeshCollider";
                    break;
            }
            foreach (string typeName in new[] { "MeshFilter", "MeshRenderer", collider })
            {
                Type componentType = typeof(Object).Assembly.GetType("UnityEngine." + typeName);
                if (componentType != null && typeof(Component).IsAssignableFrom(componentType) && !componentType.IsAbstract)
                {
                    go.AddComponent(componentType);
                }
            }
            return go;
        }

        // Instantiate

        internal static Object InstantiateObject(Object original, Transform parent, bool instantiateInWorldSpace, bool usePositionRotation, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceObject = original as GameObject;
            Component sourceComponent = original as Component;
            if ((object)sourceComponent != null)
            {
                sourceObject = sourceComponent.m_GameObject;
            }
            if ((object)sourceObject == null)
            {
                return CloneAsset(original);
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> clonedComponents = new List<Component>();
            GameObject cloneRoot = CloneTree(sourceObject, map, clonedComponents);
            cloneRoot.name = sourceObject.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                Component sourceComp = pair.Key as Component;
                if ((object)sourceComp != null && !(sourceComp is Transform))
                {
                    CopyFields(sourceComp, pair.Value, map);
                }
            }

            Transform t = cloneRoot.m_Transform;
            if ((object)parent != null && !parent.m_Destroyed)
            {
                if (usePositionRotation)
                {
                    AttachClone(t, parent);
                    t.rotation = rotation;
                    t.position = position;
                }
                else if (instantiateInWorldSpace)
                {
                    Transform sourceTransform = sourceObject.m_Transform;
                    Vector3 worldPosition = sourceTransform.position;
                    Quaternion worldRotation = sourceTransform.rotation;
                    AttachClone(t, parent);
                    t.rotation = worldRotation;
                    t.position = worldPosition;
                }
                else
                {
                    AttachClone(t, parent);
                }
            }
            else if (usePositionRotation)
            {
                t.m_LocalRotation = rotation;
                t.m_LocalPosition = position;
            }
            else
            {
                t.m_LocalRotation = sourceObject.m_Transform.rotation;
                t.m_LocalPosition = sourceObject.m_Transform.position;
                t.m_LocalScale = sourceObject.m_Transform.lossyScale;
            }

            foreach (Component component in clonedComponents)
            {
                RegisterComponent(component);
            }
            if (cloneRoot.IsLive)
            {
                ActivateHierarchy(cloneRoot);
            }
            if ((object)sourceComponent != null)
            {
                Object mapped;
                return map.TryGetValue(sourceComponent, out mapped) ? mapped : null;
            }
            return cloneRoot;
        }

        private static void AttachClone(Transform clone, Transform parent)
        {
            clone.m_Parent = parent;
            parent.m_Children.Add(clone);
            clone.m_GameObject.m_SceneHandle = parent.root.m_GameObject.m_SceneHandle;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> clonedComponents)
        {
            GameObject clone = new GameObject(source.name);
            clone.m_ActiveSelf = source.m_ActiveSelf;
            clone.tag = source.tag;
            clone.layer = source.layer;
            clone.isStatic = source.isStatic;
            clone.hideFlags = source.hideFlags;
            map[source] = clone;

            // The transform: a copy of the source's (keeps RectTransform values), fixed up.
            Transform madeByConstructor = clone.m_Transform;
            Transform transformClone = (Transform)source.m_Transform.CloneShallow();
            transformClone.AssignNewInstanceID();
            transformClone.m_GameObject = clone;
            transformClone.m_Parent = null;
            transformClone.m_Children = new List<Transform>();
            transformClone.m_Awoken = false;
            transformClone.m_EnableSent = false;
            clone.m_Components[0] = transformClone;
            clone.m_Transform = transformClone;
            madeByConstructor.m_Destroyed = true;
            Object.s_Live.Remove(madeByConstructor.m_InstanceID);
            map[source.m_Transform] = transformClone;
            clonedComponents.Add(transformClone);

            foreach (Component component in source.m_Components)
            {
                if (component.m_Destroyed || component is Transform)
                {
                    continue;
                }
                Component copy = CreateComponentCopy(component);
                copy.m_GameObject = clone;
                clone.m_Components.Add(copy);
                map[component] = copy;
                clonedComponents.Add(copy);
            }

            foreach (Transform child in source.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed)
                {
                    continue;
                }
                GameObject childClone = CloneTree(child.m_GameObject, map, clonedComponents);
                childClone.m_Transform.m_Parent = transformClone;
                transformClone.m_Children.Add(childClone.m_Transform);
            }
            return clone;
        }

        // A new instance of the component's class (its constructor and field initializers run), so that what
        // Unity does not serialize keeps its initial value; CopyFields then copies the serialized data.
        private static Component CreateComponentCopy(Component source)
        {
            Component copy = null;
            try
            {
                copy = (Component)Activator.CreateInstance(source.GetType(), true);
            }
            catch (Exception)
            {
            }
            if ((object)copy == null)
            {
                copy = (Component)source.CloneShallow();
                copy.AssignNewInstanceID();
                copy.m_Awoken = false;
                copy.m_EnableSent = false;
                MonoBehaviour mb = copy as MonoBehaviour;
                if ((object)mb != null)
                {
                    mb.m_Started = false;
                    mb.m_StartQueued = false;
                }
            }
            Behaviour sourceBehaviour = source as Behaviour;
            if ((object)sourceBehaviour != null)
            {
                ((Behaviour)copy).m_Enabled = sourceBehaviour.m_Enabled;
            }
            copy.hideFlags = source.hideFlags;
            return copy;
        }

        private static Object CloneAsset(Object original)
        {
            Object clone = null;
            if (original is ScriptableObject)
            {
                try
                {
                    clone = (Object)Activator.CreateInstance(original.GetType(), true);
                }
                catch (Exception)
                {
                }
            }
            if ((object)clone == null)
            {
                clone = original.CloneShallow();
                clone.AssignNewInstanceID();
            }
            clone.name = original.name + "(Clone)";
            clone.hideFlags = original.hideFlags;
            CopyFields(original, clone, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
            if (clone is ScriptableObject)
            {
                CallMessage(clone, "Awake");
                CallMessage(clone, "OnEnable");
            }
            return clone;
        }

        private static readonly Dictionary<Type, FieldInfo[]> s_FieldCache = new Dictionary<Type, FieldInfo[]>();

        private static FieldInfo[] CopyableFields(Type type)
        {
            FieldInfo[] fields;
            if (s_FieldCache.TryGetValue(type, out fields))
            {
                return fields;
            }
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(GameObject))
                {
                    continue;
                }
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral)
                    {
                        list.Add(field);
                    }
                }
            }
            fields = list.ToArray();
            s_FieldCache[type] = fields;
            return fields;
        }

        private static bool IsEngineType(Type type)
        {
            return type.Assembly == typeof(Object).Assembly;
        }

        // Copies what Unity copies from source to target: every field of the engine's own classes, and the
        // serialized fields of the game's classes (public or [SerializeField], not [NonSerialized], readonly
        // or of a type Unity does not serialize). References to objects of the copied hierarchy point to their
        // copies; arrays, lists and nested serializable classes are copied.
        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in CopyableFields(source.GetType()))
            {
                bool engineField = IsEngineType(field.DeclaringType);
                if (!engineField && !IsSerialized(field))
                {
                    continue;
                }
                object value = field.GetValue(source);
                field.SetValue(target, CopyValue(value, field.FieldType, map, 0, engineField));
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsLiteral || field.IsStatic || field.IsNotSerialized)
            {
                return false;
            }
            if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            return IsSerializableType(field.FieldType);
        }

        private static bool IsSerializableType(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract && !typeof(Object).IsAssignableFrom(type))
            {
                return false;
            }
            // Here an array of arrays or lists (such as int[][]) counts as serializable and is
            // copied. Unity does not serialize nested collections, so in Unity the clone keeps
            // such a field at its constructor value.
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType());
            }
            // A list of lists or arrays (such as List<List<int>>) also counts as serializable here
            // and is copied. Unity leaves such a field unserialized.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(type.GetGenericArguments()[0]);
            }
            if (IsEngineType(type))
            {
                return true;
            }
            if (type.Assembly == typeof(object).Assembly)
            {
                return false;
            }
            return type.IsDefined(typeof(SerializableAttribute), false);
        }

        // Fields of a nested serializable class or struct: copied the same way.
        private static void RemapFields(object target, Dictionary<Object, Object> map, int depth)
        {
            if (depth > 8 || target == null)
            {
                return;
            }
            foreach (FieldInfo field in CopyableFields(target.GetType()))
            {
                object value = field.GetValue(target);
                if (value == null)
                {
                    continue;
                }
                object replacement = CopyValue(value, field.FieldType, map, depth, IsEngineType(field.DeclaringType));
                if (!ReferenceEquals(replacement, value))
                {
                    field.SetValue(target, replacement);
                }
            }
        }

        private static object CopyValue(object value, Type declaredType, Dictionary<Object, Object> map, int depth, bool engineField)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            Object unityObject = value as Object;
            if ((object)unityObject != null)
            {
                Object mapped;
                return map.TryGetValue(unityObject, out mapped) ? mapped : value;
            }
            if (value is Delegate)
            {
                return engineField ? value : null;
            }
            Type type = value.GetType();
            if (type.IsArray)
            {
                Array array = (Array)value;
                if (array.Rank != 1)
                {
                    return array.Clone();
                }
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), type.GetElementType(), map, depth + 1, engineField), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)value;
                IList copy = (IList)Activator.CreateInstance(type);
                Type elementType = type.GetGenericArguments()[0];
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, elementType, map, depth + 1, engineField));
                }
                return copy;
            }
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(Dictionary<,>) || type.GetGenericTypeDefinition() == typeof(HashSet<>)))
            {
                // The engine's own state: a copy of its own, not shared with the original.
                try
                {
                    return Activator.CreateInstance(type, value);
                }
                catch (Exception)
                {
                    return value;
                }
            }
            if (type.IsValueType)
            {
                if (type.Assembly == typeof(object).Assembly || IsEngineType(type))
                {
                    return value;
                }
                object boxed = value;
                RemapFields(boxed, map, depth + 1);
                return boxed;
            }
            // The clone depth limit is 8 here, so an object nested nine or more levels below the
            // field being copied is shared with the source instead of copied. Unity's serializer
            // copies nested classes down to its depth limit of 10.
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && depth < 8)
            {
                object copy = CloneObject(value);
                if (copy != null)
                {
                    RemapFields(copy, map, depth + 1);
                    return copy;
                }
            }
            return value;
        }

        private static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private static object CloneObject(object value)
        {
            try
            {
                return s_MemberwiseClone.Invoke(value, null);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
