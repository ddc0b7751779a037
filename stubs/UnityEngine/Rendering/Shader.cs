// Stand-in for the Unity engine: Shader (named shaders and property ids; global values and keywords are not kept; nothing is compiled).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Find hands back a shader for every non-null name, unlike Unity, which gives null for a
    /// shader it does not have; isSupported is always true here, while Unity reports false where
    /// the hardware can't run the shader.
    /// </summary>
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        private Shader(string name)
        {
            this.name = name;
        }

        public bool isSupported { get { return true; } }
        public int renderQueue { get; internal set; } = 2000;

        public static int globalMaximumLOD { get; set; } = int.MaxValue;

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

        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalColor(string name, Color value) { }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { }

        public static void EnableKeyword(string keyword) { }
        public static void DisableKeyword(string keyword) { }
    }
}
