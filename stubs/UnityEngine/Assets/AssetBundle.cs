// Stand-in for the Unity engine: AssetBundle (the bytes a bundle URL serves are JSON {"assets":{"<name>": <asset object>}, "scenes":["Name"...]}; see PlainAsset.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's AssetBundle, but where Unity reads its own binary bundle format, this
    /// one reads JSON. Each entry under "assets" is built through PlainAsset the first time it is
    /// loaded, then cached by its key. Listed scenes are registered as loadable as soon as the
    /// bytes are read.
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, JsonElement> m_Entries = new Dictionary<string, JsonElement>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> m_Names = new List<string>();
        private readonly Dictionary<string, Object> m_Built = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private string[] m_Scenes = new string[0];
        private bool m_Unloaded;

        private AssetBundle() { }

        internal static void ResetAll()
        {
        }

        /// <summary>Reads the JSON form; null (as Unity gives for bytes that are not a bundle) when the bytes don't hold it.</summary>
        internal static AssetBundle FromBytes(byte[] bytes, string name)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.name = name ?? string.Empty;
            try
            {
                using (JsonDocument doc = PlainAsset.ParseDocument(bytes))
                {
                    JsonElement root = doc.RootElement;
                    if (root.ValueKind != JsonValueKind.Object)
                    {
                        return null;
                    }
                    JsonElement assets;
                    JsonElement scenes;
                    bool hasAssets = root.TryGetProperty("assets", out assets) && assets.ValueKind == JsonValueKind.Object;
                    bool hasScenes = root.TryGetProperty("scenes", out scenes) && scenes.ValueKind == JsonValueKind.Array;
                    if (!hasAssets && !hasScenes)
                    {
                        return null;
                    }
                    if (hasAssets)
                    {
                        foreach (JsonProperty entry in assets.EnumerateObject())
                        {
                            bundle.m_Entries[entry.Name] = entry.Value.Clone();
                            bundle.m_Names.Add(entry.Name);
                        }
                    }
                    if (hasScenes)
                    {
                        List<string> list = new List<string>();
                        foreach (JsonElement scene in scenes.EnumerateArray())
                        {
                            if (scene.ValueKind == JsonValueKind.String)
                            {
                                list.Add(scene.GetString());
                            }
                        }
                        bundle.m_Scenes = list.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            foreach (string scene in bundle.m_Scenes)
            {
                EngineStandIn.MakeSceneLoadable(Path.GetFileNameWithoutExtension(scene));
            }
            return bundle;
        }

        private static string Bare(string name)
        {
            string n = name.Replace('\\', '/');
            int slash = n.LastIndexOf('/');
            if (slash >= 0)
            {
                n = n.Substring(slash + 1);
            }
            return PlainAsset.StripExtension(n);
        }

        /// <summary>The entry's key: the same name ignoring case, else the same file name, else the same name without folders and extension.</summary>
        private string FindKey(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (m_Entries.ContainsKey(name))
            {
                foreach (string key in m_Names)
                {
                    if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return key;
                    }
                }
            }
            string file = name.Replace('\\', '/');
            file = file.Substring(file.LastIndexOf('/') + 1);
            foreach (string key in m_Names)
            {
                string keyFile = key.Replace('\\', '/');
                keyFile = keyFile.Substring(keyFile.LastIndexOf('/') + 1);
                if (string.Equals(keyFile, file, StringComparison.OrdinalIgnoreCase))
                {
                    return key;
                }
            }
            string bare = Bare(name);
            foreach (string key in m_Names)
            {
                if (string.Equals(Bare(key), bare, StringComparison.OrdinalIgnoreCase))
                {
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Paths that a bundle entry refers to but the bundle lacks fall back to Resources.Load
        /// here, while Unity resolves references from a bundle through other loaded bundles.
        /// </summary>
        private Object LoadFromBundleOrResources(string path, Type type)
        {
            string key = FindKey(path);
            if (key != null)
            {
                return Build(key, type);
            }
            return Resources.Load(path, type);
        }

        private Object Build(string key, Type type)
        {
            Object built;
            if (!m_Built.TryGetValue(key, out built) || built == null)
            {
                try
                {
                    built = PlainAsset.BuildAsset(m_Entries[key], Bare(key), typeof(Object), LoadFromBundleOrResources);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("AssetBundle " + name + ": can't read asset '" + key + "': " + e.Message);
                    built = null;
                }
                if (built != null)
                {
                    m_Built[key] = built;
                }
            }
            Object adapted = PlainAsset.Adapt(built, type);
            if (adapted == null && built is TextAsset && type != typeof(TextAsset) && type != typeof(Object))
            {
                JsonElement entry = m_Entries[key];
                adapted = PlainAsset.BuildAsset(entry, Bare(key), type, LoadFromBundleOrResources);
            }
            return adapted;
        }

        /// <summary>The named asset as the asked type; null when the bundle has no such asset (as in Unity).</summary>
        public Object LoadAsset(string name, Type type)
        {
            if (m_Unloaded)
            {
                return null;
            }
            string key = FindKey(name);
            return key != null ? Build(key, type ?? typeof(Object)) : null;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            return LoadAssetAsync(name, typeof(T));
        }

        /// <summary>
        /// The request is already complete, with the asset loaded, when it is returned, where
        /// Unity's request finishes on a later frame.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            Object asset = LoadAsset(name, type);
            return new AssetBundleRequest((object)asset != null ? new[] { asset } : new Object[0]);
        }

        /// <summary>
        /// Only the main asset comes back here, while Unity also returns its sub-assets, such as
        /// the sprites inside a texture.
        /// </summary>
        public Object[] LoadAssetWithSubAssets(string name, Type type)
        {
            Object asset = LoadAsset(name, type);
            return (object)asset != null ? new[] { asset } : new Object[0];
        }

        public AssetBundleRequest LoadAssetWithSubAssetsAsync<T>(string name)
        {
            return new AssetBundleRequest(LoadAssetWithSubAssets(name, typeof(T)));
        }

        /// <summary>Every asset of the bundle that is (or adapts to) the asked type, in the bundle's order.</summary>
        public Object[] LoadAllAssets(Type type)
        {
            List<Object> result = new List<Object>();
            if (m_Unloaded)
            {
                return result.ToArray();
            }
            foreach (string key in m_Names)
            {
                Object asset = Build(key, type ?? typeof(Object));
                if (asset != null)
                {
                    result.Add(asset);
                }
            }
            return result.ToArray();
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return Cast<T>(LoadAllAssets(typeof(T)));
        }

        public AssetBundleRequest LoadAllAssetsAsync<T>()
        {
            return new AssetBundleRequest(LoadAllAssets(typeof(T)));
        }

        private static T[] Cast<T>(Object[] all) where T : Object
        {
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++)
            {
                result[i] = (T)all[i];
            }
            return result;
        }

        /// <summary>The asset names as Unity lists them: lower case.</summary>
        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>();
            foreach (string key in m_Names)
            {
                names.Add(key.ToLowerInvariant());
            }
            return names.ToArray();
        }

        /// <summary>unloadAllLoadedObjects: the assets made from the bundle are destroyed too (copies made by Instantiate stay).</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (m_Unloaded)
            {
                return;
            }
            m_Unloaded = true;
            if (unloadAllLoadedObjects)
            {
                foreach (Object built in m_Built.Values)
                {
                    if (built != null)
                    {
                        DestroyImmediate(built, true);
                    }
                }
            }
            m_Built.Clear();
            DestroyImmediate(this, true);
        }
    }
}
