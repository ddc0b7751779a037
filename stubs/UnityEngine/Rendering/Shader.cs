// Stand-in for the Unity engine: Shader (named shaders, property ids and global values; nothing is compiled).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<int, object> s_Globals = new Dictionary<int, object>();
        private static readonly HashSet<string> s_GlobalKeywords = new HashSet<string>();

        private Shader(string name)
        {
            this.name = name;
        }

        public bool isSupported { get { return true; } }
        public int renderQueue { get; internal set; } = 2000;
        public int maximumLOD { get; set; } = -1;

        public static int globalMaximumLOD { get; set; } = int.MaxValue;
        public static string globalRenderPipeline { get; set; } = string.Empty;

        /// <summary>Every shader name is known; the same name gives the same shader.</summary>
        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader(name);
                s_Shaders[name] = shader;
            }
            return shader;
        }

        public static int PropertyToID(string name)
        {
            name = name ?? string.Empty;
            int id;
            if (!s_PropertyIds.TryGetValue(name, out id))
            {
                id = s_PropertyIds.Count + 1;
                s_PropertyIds[name] = id;
            }
            return id;
        }

        private static T GetGlobal<T>(int id)
        {
            object value;
            return s_Globals.TryGetValue(id, out value) && value is T ? (T)value : default(T);
        }

        public static void SetGlobalFloat(string name, float value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalFloat(int nameID, float value) { s_Globals[nameID] = value; }
        public static void SetGlobalInt(string name, int value) { s_Globals[PropertyToID(name)] = (float)value; }
        public static void SetGlobalInt(int nameID, int value) { s_Globals[nameID] = (float)value; }
        public static void SetGlobalColor(string name, Color value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalColor(int nameID, Color value) { s_Globals[nameID] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalVector(int nameID, Vector4 value) { s_Globals[nameID] = value; }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalMatrix(int nameID, Matrix4x4 value) { s_Globals[nameID] = value; }
        public static void SetGlobalTexture(string name, Texture value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalTexture(int nameID, Texture value) { s_Globals[nameID] = value; }

        public static float GetGlobalFloat(string name) { return GetGlobal<float>(PropertyToID(name)); }
        public static float GetGlobalFloat(int nameID) { return GetGlobal<float>(nameID); }
        public static int GetGlobalInt(string name) { return (int)GetGlobal<float>(PropertyToID(name)); }
        public static Color GetGlobalColor(string name) { return GetGlobal<Color>(PropertyToID(name)); }
        public static Color GetGlobalColor(int nameID) { return GetGlobal<Color>(nameID); }
        public static Vector4 GetGlobalVector(string name) { return GetGlobal<Vector4>(PropertyToID(name)); }
        public static Matrix4x4 GetGlobalMatrix(string name) { return GetGlobal<Matrix4x4>(PropertyToID(name)); }
        public static Texture GetGlobalTexture(string name) { return GetGlobal<Texture>(PropertyToID(name)); }

        public static void EnableKeyword(string keyword) { s_GlobalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { s_GlobalKeywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return s_GlobalKeywords.Contains(keyword); }

        public static void WarmupAllShaders() { }
    }
}
