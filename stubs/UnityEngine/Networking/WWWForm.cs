// Stand-in for the Unity engine: WWWForm (form fields sent url-encoded, or multipart when binary data is added).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<string> m_Names = new List<string>();
        private readonly List<byte[]> m_Values = new List<byte[]>();
        private readonly List<string> m_FileNames = new List<string>();
        private readonly List<string> m_Types = new List<string>();
        private readonly string m_Boundary = "----UnityFormBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);
        /// <summary>
        /// Nothing here sets this, so data is always url-encoded; Unity switches to multipart once
        /// binary data is added.
        /// </summary>
        private bool m_Multipart;

        public void AddField(string fieldName, string value)
        {
            AddField(fieldName, value, Encoding.UTF8);
        }

        public void AddField(string fieldName, string value, Encoding e)
        {
            m_Names.Add(fieldName);
            m_Values.Add(e.GetBytes(value ?? string.Empty));
            m_FileNames.Add(null);
            m_Types.Add("text/plain; charset=\"" + e.WebName + "\"");
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result["Content-Type"] = m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
                return result;
            }
        }

        public byte[] data
        {
            get
            {
                if (!m_Multipart)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        if (i > 0)
                        {
                            builder.Append('&');
                        }
                        builder.Append(UnityWebRequest.EscapeURL(m_Names[i])).Append('=').Append(UnityWebRequest.EscapeURL(Encoding.UTF8.GetString(m_Values[i])));
                    }
                    return Encoding.UTF8.GetBytes(builder.ToString());
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        StringBuilder head = new StringBuilder();
                        head.Append("--").Append(m_Boundary).Append("\r\n");
                        head.Append("Content-Type: ").Append(m_Types[i]).Append("\r\n");
                        head.Append("Content-disposition: form-data; name=\"").Append(m_Names[i]).Append('"');
                        if (m_FileNames[i] != null)
                        {
                            head.Append("; filename=\"").Append(m_FileNames[i]).Append('"');
                        }
                        head.Append("\r\n\r\n");
                        byte[] headBytes = Encoding.UTF8.GetBytes(head.ToString());
                        stream.Write(headBytes, 0, headBytes.Length);
                        stream.Write(m_Values[i], 0, m_Values[i].Length);
                        stream.Write(new byte[] { 13, 10 }, 0, 2);
                    }
                    byte[] tail = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
                    stream.Write(tail, 0, tail.Length);
                    return stream.ToArray();
                }
            }
        }
    }
}
