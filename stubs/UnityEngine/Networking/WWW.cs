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
        private AssetBundle m_Bundle;
        private bool m_BundleOpened;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form)
            : this(url, form != null ? form.data : null, form != null ? form.headers : null)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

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

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

        public override bool keepWaiting { get { return !m_Request.isDone; } }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Request.isDone; } }
        public float progress { get { return m_Request.isDone ? 1f : 0f; } }
        public float uploadProgress { get { return m_Request.isDone ? 1f : 0f; } }
        public int bytesDownloaded { get { return (int)m_Request.downloadedBytes; } }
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

        public Dictionary<string, string> responseHeaders
        {
            get { return m_Request.GetResponseHeaders() ?? new Dictionary<string, string>(); }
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

        public Texture2D textureNonReadable { get { return texture; } }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (texture != null)
            {
                texture.LoadImage(bytes);
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (!m_BundleOpened && m_Request.isDone)
                {
                    m_BundleOpened = true;
                    string name = m_Url ?? string.Empty;
                    int query = name.IndexOf('?');
                    if (query >= 0)
                    {
                        name = name.Substring(0, query);
                    }
                    m_Bundle = AssetBundle.FromBytes(bytes, name.Substring(name.LastIndexOf('/') + 1));
                }
                return m_Bundle;
            }
        }

        public AudioClip GetAudioClip() { return GetAudioClip(true, false); }
        public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(threeD, false); }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return GetAudioClip(threeD, stream, AudioType.UNKNOWN); }

        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            string name = m_Url ?? string.Empty;
            name = name.Substring(name.LastIndexOf('/') + 1);
            return AudioClip.FromWav(name, bytes) ?? AudioClip.CreateSilent(name, 0f, 1, 44100);
        }

        public static string EscapeURL(string s) { return UnityWebRequest.EscapeURL(s); }
        public static string EscapeURL(string s, Encoding e) { return UnityWebRequest.EscapeURL(s, e); }
        public static string UnEscapeURL(string s) { return UnityWebRequest.UnEscapeURL(s); }
        public static string UnEscapeURL(string s, Encoding e) { return UnityWebRequest.UnEscapeURL(s, e); }

        public void Dispose()
        {
            m_Request.Dispose();
        }
    }
}
