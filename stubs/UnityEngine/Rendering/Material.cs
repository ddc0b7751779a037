// Stand-in for the Unity engine: Material (keeps its shader, property values and keywords).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        private static readonly int s_ColorId = Shader.PropertyToID("_Color");
        private static readonly int s_MainTexId = Shader.PropertyToID("_MainTex");

        private Dictionary<int, object> m_Values = new Dictionary<int, object>();
        private Dictionary<int, Vector2> m_TexOffsets = new Dictionary<int, Vector2>();
        private Dictionary<int, Vector2> m_TexScales = new Dictionary<int, Vector2>();
        private HashSet<string> m_Keywords = new HashSet<string>();
        private int m_RenderQueue = -1;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : string.Empty;
        }

        public Material(Material source)
        {
            if ((object)source != null)
            {
                name = source.name;
                CopyFrom(source);
            }
        }

        [System.Obsolete("Creating materials from shader source string is no longer supported.")]
        public Material(string contents)
        {
            shader = Shader.Find("Standard");
        }

        private int m_TablesOwner;

        /// <summary>A copy made by Instantiate shares the tables of its original until it changes them.</summary>
        private void OwnTables()
        {
            if (m_TablesOwner != GetInstanceID())
            {
                m_Values = new Dictionary<int, object>(m_Values);
                m_TexOffsets = new Dictionary<int, Vector2>(m_TexOffsets);
                m_TexScales = new Dictionary<int, Vector2>(m_TexScales);
                m_Keywords = new HashSet<string>(m_Keywords);
                m_TablesOwner = GetInstanceID();
            }
        }

        private void CopyFrom(Material source)
        {
            m_TablesOwner = GetInstanceID();
            shader = source.shader;
            m_Values = new Dictionary<int, object>(source.m_Values);
            m_TexOffsets = new Dictionary<int, Vector2>(source.m_TexOffsets);
            m_TexScales = new Dictionary<int, Vector2>(source.m_TexScales);
            m_Keywords = new HashSet<string>(source.m_Keywords);
            m_RenderQueue = source.m_RenderQueue;
        }

        public Shader shader { get; set; }

        public int renderQueue
        {
            get { return m_RenderQueue >= 0 ? m_RenderQueue : (shader != null ? shader.renderQueue : 2000); }
            set { m_RenderQueue = value; }
        }

        public Color color { get { return GetColor(s_ColorId); } set { SetColor(s_ColorId, value); } }
        public Texture mainTexture { get { return GetTexture(s_MainTexId); } set { SetTexture(s_MainTexId, value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset(s_MainTexId); } set { SetTextureOffset(s_MainTexId, value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale(s_MainTexId); } set { SetTextureScale(s_MainTexId, value); } }
        public int passCount { get { return 1; } }
        public bool enableInstancing { get; set; }
        public MaterialGlobalIlluminationFlags globalIlluminationFlags { get; set; }
        public bool doubleSidedGI { get; set; }

        public string[] shaderKeywords
        {
            get { return m_Keywords.ToArray(); }
            set { OwnTables(); m_Keywords = new HashSet<string>(value ?? new string[0]); }
        }

        private T Get<T>(int id, T fallback)
        {
            object value;
            return m_Values.TryGetValue(id, out value) && value is T ? (T)value : fallback;
        }

        public bool HasProperty(string name) { return true; }
        public bool HasProperty(int nameID) { return true; }

        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { OwnTables(); m_Values[nameID] = value; }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
        public Color GetColor(int nameID) { return Get(nameID, nameID == s_ColorId ? Color.white : new Color(0, 0, 0, 0)); }

        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { OwnTables(); m_Values[nameID] = value; }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
        public float GetFloat(int nameID) { return Get(nameID, 0f); }

        public void SetInt(string name, int value) { SetFloat(name, value); }
        public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public int GetInt(int nameID) { return (int)GetFloat(nameID); }

        public void SetVector(string name, Vector4 value) { SetVector(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { OwnTables(); m_Values[nameID] = value; }
        public Vector4 GetVector(string name) { return GetVector(Shader.PropertyToID(name)); }
        public Vector4 GetVector(int nameID) { return Get(nameID, Vector4.zero); }

        public void SetMatrix(string name, Matrix4x4 value) { OwnTables(); m_Values[Shader.PropertyToID(name)] = value; }
        public void SetMatrix(int nameID, Matrix4x4 value) { OwnTables(); m_Values[nameID] = value; }
        public Matrix4x4 GetMatrix(string name) { return Get(Shader.PropertyToID(name), Matrix4x4.identity); }
        public Matrix4x4 GetMatrix(int nameID) { return Get(nameID, Matrix4x4.identity); }

        public void SetFloatArray(string name, float[] values) { OwnTables(); m_Values[Shader.PropertyToID(name)] = values; }
        public void SetColorArray(string name, Color[] values) { OwnTables(); m_Values[Shader.PropertyToID(name)] = values; }
        public void SetVectorArray(string name, Vector4[] values) { OwnTables(); m_Values[Shader.PropertyToID(name)] = values; }

        public void SetTexture(string name, Texture value) { SetTexture(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { OwnTables(); m_Values[nameID] = value; }
        public Texture GetTexture(string name) { return GetTexture(Shader.PropertyToID(name)); }
        public Texture GetTexture(int nameID) { return Get<Texture>(nameID, null); }

        public void SetTextureOffset(string name, Vector2 value) { SetTextureOffset(Shader.PropertyToID(name), value); }
        public void SetTextureOffset(int nameID, Vector2 value) { OwnTables(); m_TexOffsets[nameID] = value; }
        public Vector2 GetTextureOffset(string name) { return GetTextureOffset(Shader.PropertyToID(name)); }
        public Vector2 GetTextureOffset(int nameID) { Vector2 v; return m_TexOffsets.TryGetValue(nameID, out v) ? v : Vector2.zero; }

        public void SetTextureScale(string name, Vector2 value) { SetTextureScale(Shader.PropertyToID(name), value); }
        public void SetTextureScale(int nameID, Vector2 value) { OwnTables(); m_TexScales[nameID] = value; }
        public Vector2 GetTextureScale(string name) { return GetTextureScale(Shader.PropertyToID(name)); }
        public Vector2 GetTextureScale(int nameID) { Vector2 v; return m_TexScales.TryGetValue(nameID, out v) ? v : Vector2.one; }

        public void EnableKeyword(string keyword) { OwnTables(); m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { OwnTables(); m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }

        public void SetOverrideTag(string tag, string val) { OwnTables(); m_Values[Shader.PropertyToID("tag:" + tag)] = val; }
        public string GetTag(string tag, bool searchFallbacks) { return Get<string>(Shader.PropertyToID("tag:" + tag), string.Empty); }
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) { return Get(Shader.PropertyToID("tag:" + tag), defaultValue); }

        /// <summary>Nothing is drawn; the pass is always ready.</summary>
        public bool SetPass(int pass) { return true; }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if ((object)mat != null)
            {
                CopyFrom(mat);
            }
        }

        public void Lerp(Material start, Material end, float t)
        {
            OwnTables();
            foreach (KeyValuePair<int, object> pair in end.m_Values)
            {
                object from;
                if (start.m_Values.TryGetValue(pair.Key, out from))
                {
                    if (from is float && pair.Value is float)
                    {
                        m_Values[pair.Key] = Mathf.Lerp((float)from, (float)pair.Value, t);
                        continue;
                    }
                    if (from is Color && pair.Value is Color)
                    {
                        m_Values[pair.Key] = Color.Lerp((Color)from, (Color)pair.Value, t);
                        continue;
                    }
                }
                m_Values[pair.Key] = pair.Value;
            }
        }
    }

    [System.Flags]
    public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4, AnyEmissive = 3 }
}
