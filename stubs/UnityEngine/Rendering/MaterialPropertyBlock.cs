// Stand-in for the Unity engine: MaterialPropertyBlock (per-renderer values; kept, not drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class MaterialPropertyBlock
    {
        private readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();

        public bool isEmpty { get { return m_Values.Count == 0; } }

        public void Clear() { m_Values.Clear(); }
        public void SetFloat(string name, float value) { m_Values[Shader.PropertyToID(name)] = value; }
        public void SetFloat(int nameID, float value) { m_Values[nameID] = value; }
        public void SetColor(string name, Color value) { m_Values[Shader.PropertyToID(name)] = value; }
        public void SetColor(int nameID, Color value) { m_Values[nameID] = value; }
        public void SetVector(string name, Vector4 value) { m_Values[Shader.PropertyToID(name)] = value; }
        public void SetTexture(string name, Texture value) { m_Values[Shader.PropertyToID(name)] = value; }

        public float GetFloat(string name) { object v; return m_Values.TryGetValue(Shader.PropertyToID(name), out v) && v is float ? (float)v : 0f; }
        public Color GetColor(string name) { object v; return m_Values.TryGetValue(Shader.PropertyToID(name), out v) && v is Color ? (Color)v : new Color(0, 0, 0, 0); }
    }
}
