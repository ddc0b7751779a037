// Stand-in for the Unity engine: TextAsset (the text and bytes of a data file).
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private byte[] m_Bytes;
        private string m_Text;

        public TextAsset() : this(string.Empty) { }

        public TextAsset(string text)
        {
            m_Text = text ?? string.Empty;
        }

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes ?? new byte[0];
        }

        /// <summary>The bytes read as UTF-8 (a byte order mark is dropped).</summary>
        public string text
        {
            get
            {
                if (m_Text == null)
                {
                    int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                    m_Text = Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
                }
                return m_Text;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (m_Bytes == null)
                {
                    m_Bytes = Encoding.UTF8.GetBytes(m_Text ?? string.Empty);
                }
                return m_Bytes;
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
