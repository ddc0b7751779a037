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

        private T Get<T>(int id, T fallback)
        {
            object value;
            return m_Values.TryGetValue(id, out value) && value is T ? (T)value : fallback;
        }

        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { OwnTables(); m_Values[nameID] = value; }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
        /// <summary>
        /// Only a stored Color is read back here, so a value set with SetVector under the same id
        /// gives the fallback, whereas Unity treats colour and vector properties as the same kind.
        /// </summary>
        public Color GetColor(int nameID) { return Get(nameID, nameID == s_ColorId ? Color.white : new Color(0, 0, 0, 0)); }

        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { OwnTables(); m_Values[nameID] = value; }

        public void SetVector(string name, Vector4 value) { SetVector(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { OwnTables(); m_Values[nameID] = value; }

        public void SetTexture(string name, Texture value) { SetTexture(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { OwnTables(); m_Values[nameID] = value; }
        public Texture GetTexture(int nameID) { return Get<Texture>(nameID, null); }

        public void SetTextureOffset(string name, Vector2 value) { SetTextureOffset(Shader.PropertyToID(name), value); }
        public void SetTextureOffset(int nameID, Vector2 value) { OwnTables(); m_TexOffsets[nameID] = value; }
        public Vector2 GetTextureOffset(int nameID) { Vector2 v; return m_TexOffsets.TryGetValue(nameID, out v) ? v : Vector2.zero; }

        public void SetTextureScale(string name, Vector2 value) { SetTextureScale(Shader.PropertyToID(name), value); }
        public void SetTextureScale(int nameID, Vector2 value) { OwnTables(); m_TexScales[nameID] = value; }
        public Vector2 GetTextureScale(int nameID) { Vector2 v; return m_TexScales.TryGetValue(nameID, out v) ? v : Vector2.one; }

        public void EnableKeyword(string keyword) { OwnTables(); m_Keywords.Add(keyword); }

        /// <summary>Nothing is drawn; the pass is always ready.</summary>
        public bool SetPass(int pass) { return true; }
    }
}
