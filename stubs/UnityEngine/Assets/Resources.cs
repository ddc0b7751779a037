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

        public static ResourceRequest LoadAsync(string path)
        {
            return LoadAsync(path, typeof(Object));
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest(Load(path, type));
            request.Complete();
            return request;
        }

        /// <summary>Every asset of the type in the folder at path and below (no placeholders).</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            List<Object> result = new List<Object>();
            string root = PlainAsset.ResourcesFolder;
            if (root == null || !Directory.Exists(root))
            {
                return result.ToArray();
            }
            string folder = root;
            if (!string.IsNullOrEmpty(path))
            {
                foreach (string part in path.Replace('\\', '/').Trim('/').Split('/'))
                {
                    string next = null;
                    foreach (string dir in Directory.GetDirectories(folder))
                    {
                        if (string.Equals(Path.GetFileName(dir), part, StringComparison.OrdinalIgnoreCase))
                        {
                            next = dir;
                            break;
                        }
                    }
                    if (next == null)
                    {
                        string single = PlainAsset.FindFile(root, path, PlainAsset.ExtensionsFor(type));
                        if (single != null)
                        {
                            Object one = FromFile(single, type);
                            if (one != null)
                            {
                                result.Add(one);
                            }
                        }
                        return result.ToArray();
                    }
                    folder = next;
                }
            }
            HashSet<string> extensions = new HashSet<string>(PlainAsset.ExtensionsFor(type), StringComparer.OrdinalIgnoreCase);
            string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                bool wanted = false;
                foreach (string extension in extensions)
                {
                    if (file.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    {
                        wanted = true;
                        break;
                    }
                }
                if (!wanted)
                {
                    continue;
                }
                Object obj = FromFile(file, type);
                if (obj != null)
                {
                    result.Add(obj);
                }
            }
            return result.ToArray();
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = LoadAll(path, typeof(T));
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++)
            {
                result[i] = (T)all[i];
            }
            return result;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (Object obj in new List<Object>(Object.s_Live.Values))
            {
                if (obj != null && type.IsInstanceOfType(obj))
                {
                    result.Add(obj);
                }
            }
            return result.ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            Object[] all = FindObjectsOfTypeAll(typeof(T));
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++)
            {
                result[i] = (T)all[i];
            }
            return result;
        }

        /// <summary>Loaded assets stay cached (the same object is handed out again); the operation completes at once.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }

        /// <summary>Forgets the asset, so the next Load reads it again.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, Object> pair in s_Loaded)
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    keys.Add(pair.Key);
                }
            }
            foreach (string key in keys)
            {
                s_Loaded.Remove(key);
            }
        }

        public static Object GetBuiltinResource(Type type, string path)
        {
            return PlainAsset.Placeholder(path, type);
        }

        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            return (T)PlainAsset.Placeholder(path, typeof(T));
        }
    }
}
