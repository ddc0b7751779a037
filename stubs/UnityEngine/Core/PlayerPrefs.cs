// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file (env LORNEVEL_PREFS, else <persistentDataPath>/playerprefs.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static readonly object s_Lock = new object();
        private static Store s_Store;

        // The file the preferences are kept in.
        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("LORNEVEL_PREFS");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                }
                return path;
            }
        }

        private static Store Data
        {
            get
            {
                if (s_Store == null)
                {
                    s_Store = Load();
                }
                return s_Store;
            }
        }

        private static Store Load()
        {
            string path = FilePath;
            try
            {
                if (File.Exists(path))
                {
                    Store store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path));
                    if (store != null)
                    {
                        store.ints = store.ints ?? new Dictionary<string, int>();
                        store.floats = store.floats ?? new Dictionary<string, float>();
                        store.strings = store.strings ?? new Dictionary<string, string>();
                        return store;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message);
            }
            return new Store();
        }

        private static void Write()
        {
            string path = FilePath;
            try
            {
                string directory = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                string json = JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true });
                string temp = path + ".tmp";
                File.WriteAllText(temp, json);
                File.Move(temp, path, true);
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: could not write " + path + ": " + e.Message);
            }
        }

        /// <summary>
        /// Unity has no such member: it drops the in-memory copy, so the next access through Data
        /// reads the file at FilePath again.
        /// </summary>
        internal static void ResetCache()
        {
            lock (s_Lock)
            {
                s_Store = null;
            }
        }

        private static void RemoveKey(Store store, string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            lock (s_Lock)
            {
                RemoveKey(Data, key);
                Data.ints[key] = value;
                // Unity keeps changes in memory until Save is called or the application quits, but
                // this stub writes the whole store to the file on every SetInt, SetFloat,
                // SetString and DeleteAll, so Save only rewrites what is already on disk.
                Write();
            }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            lock (s_Lock)
            {
                int value;
                return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public static void SetFloat(string key, float value)
        {
            lock (s_Lock)
            {
                RemoveKey(Data, key);
                Data.floats[key] = value;
                Write();
            }
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            lock (s_Lock)
            {
                float value;
                return Data.floats.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public static void SetString(string key, string value)
        {
            lock (s_Lock)
            {
                RemoveKey(Data, key);
                Data.strings[key] = value ?? string.Empty;
                Write();
            }
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (s_Lock)
            {
                string value;
                return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public static bool HasKey(string key)
        {
            lock (s_Lock)
            {
                Store store = Data;
                return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);
            }
        }

        public static void DeleteAll()
        {
            lock (s_Lock)
            {
                s_Store = new Store();
                Write();
            }
        }

        public static void Save()
        {
            lock (s_Lock)
            {
                Write();
            }
        }
    }
}
