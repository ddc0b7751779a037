// Stand-in for the Unity engine: Resources (reads data/Resources in the plain form of PlainAsset.cs; missing art is a blank placeholder, a missing prefab or text asset is null).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> s_Warned = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal static void ResetCache()
        {
            s_Loaded.Clear();
            s_Warned.Clear();
            PlainAsset.ResetDataFolder();
        }

        private static Object FromFile(string file, Type type)
        {
            Object loaded;
            if (!s_Loaded.TryGetValue(file, out loaded) || loaded == null)
            {
                try
                {
                    loaded = PlainAsset.LoadFile(file, type, Load);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("Resources: can't read " + file + ": " + e.Message);
                    loaded = null;
                }
                if (loaded != null)
                {
                    s_Loaded[file] = loaded is Component ? ((Component)loaded).gameObject : loaded;
                }
            }
            return PlainAsset.Adapt(loaded, type);
        }

        /// <summary>The asset at path (no extension) as the asked type; the same asset object each time; when there is none, null for a
        /// prefab, component or text asset (as in the engine) and a blank placeholder for art.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            Type type = systemTypeInstance ?? typeof(Object);
            string file = PlainAsset.FindFile(PlainAsset.ResourcesFolder, path, PlainAsset.ExtensionsFor(type));
            if (file != null)
            {
                Object found = FromFile(file, type);
                if (found != null)
                {
                    return found;
                }
            }
            if (type == typeof(Object) || typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || typeof(TextAsset).IsAssignableFrom(type))
            {
                if (s_Warned.Add(path))
                {
                    Debug.LogWarning("Resources.Load: no asset '" + path + "' (" + type.Name + ") under " + (PlainAsset.ResourcesFolder ?? "(no data folder)"));
                }
                return null;
            }
            string key = "placeholder:" + path + "|" + type.FullName;
            Object placeholder;
            if (!s_Loaded.TryGetValue(key, out placeholder) || placeholder == null)
            {
                if (s_Warned.Add(path))
                {
                    Debug.LogWarning("Resources.Load: no asset '" + path + "' (" + type.Name + ") under " + (PlainAsset.ResourcesFolder ?? "(no data folder)") + "; using a blank placeholder");
                }
                placeholder = PlainAsset.Placeholder(path, type);
                if (placeholder != null)
                {
                    s_Loaded[key] = placeholder is Component ? ((Component)placeholder).gameObject : placeholder;
                }
            }
            return PlainAsset.Adapt(placeholder, type);
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>Loaded assets stay cached (the same object is handed out again); the operation completes at once.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }
    }
}
