// Stand-in for the Unity engine: WWW (a web request handed on to UnityWebRequest/HttpClient; "yield return www" waits for the reply).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly UnityWebRequest m_Request;
        private readonly string m_Url;

        public WWW(string url) : this(url, null, null) { }

        /// <summary>With post data the request is a POST, else a GET.</summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            m_Request = new UnityWebRequest(url, postData != null ? UnityWebRequest.kHttpVerbPOST : UnityWebRequest.kHttpVerbGET, new DownloadHandlerBuffer(), postData != null ? new UploadHandlerRaw(postData) : null);
            if (postData != null && (headers == null || !headers.ContainsKey("Content-Type")))
            {
                m_Request.uploadHandler.contentType = "application/x-www-form-urlencoded";
            }
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    m_Request.SetRequestHeader(header.Key, header.Value);
                }
            }
            m_Request.SendWebRequest();
        }

        public override bool keepWaiting { get { return !m_Request.isDone; } }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Request.isDone; } }
        /// <summary>
        /// Jumps from 0 to 1 at completion; Unity reports the fraction downloaded in between.
        /// </summary>
        public float progress { get { return m_Request.isDone ? 1f : 0f; } }
        public long responseCode { get { return m_Request.responseCode; } }

        /// <summary>Null without an error; "404 Not Found" style for an HTTP error status, the connection error otherwise.</summary>
        public string error
        {
            get
            {
                if (!m_Request.isDone)
                {
                    return null;
                }
                if (m_Request.isHttpError)
                {
                    string text = m_Request.error ?? string.Empty;
                    int space = text.StartsWith("HTTP/", StringComparison.Ordinal) ? text.IndexOf(' ') : -1;
                    return space >= 0 ? text.Substring(space + 1) : text;
                }
                return m_Request.isNetworkError ? m_Request.error : null;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (!m_Request.isDone)
                {
                    return new byte[0];
                }
                return m_Request.downloadHandler.data ?? new byte[0];
            }
        }

        public string text
        {
            get
            {
                if (!m_Request.isDone)
                {
                    return string.Empty;
                }
                return m_Request.downloadHandler.text ?? string.Empty;
            }
        }

        /// <summary>A new texture each time, from the bytes (PNG; other bytes give 2x2).</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D result = new Texture2D(2, 2);
                result.LoadImage(bytes);
                return result;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (texture != null)
            {
                texture.LoadImage(bytes);
            }
        }

        public void Dispose()
        {
            m_Request.Dispose();
        }
    }
}
