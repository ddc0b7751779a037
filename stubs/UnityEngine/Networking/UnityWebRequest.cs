// Stand-in for the Unity engine: UnityWebRequest (handed on to System.Net.Http.HttpClient on a worker thread; LORNEVEL_HOSTS may point a host at this machine).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// SendWebRequest (or Send) starts the request on a worker thread and returns an AsyncOperation that becomes
    /// done when the whole reply is in, so "yield return request.SendWebRequest()" resumes the coroutine in the
    /// first frame after it. A failure to connect sets isNetworkError and error (responseCode 0); a reply sets
    /// responseCode, and a status of 400 or more also sets isHttpError and error ("HTTP/1.1 404 Not Found").
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        /// <summary>
        /// Cookies are never kept and redirects are always followed; Unity keeps received cookies
        /// and obeys redirectLimit, where 0 stops redirects.
        /// </summary>
        private static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = true, AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate })
        {
            Timeout = System.Threading.Timeout.InfiniteTimeSpan
        };

        private readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private UnityWebRequestAsyncOperation m_Operation;
        private CancellationTokenSource m_Cancel;
        private volatile bool m_IsDone;
        private bool m_Disposed;
        private string m_Url;

        public UnityWebRequest() : this((string)null, kHttpVerbGET, null, null) { }
        public UnityWebRequest(string url, string method) : this(url, method, null, null) { }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            m_Url = url;
            this.method = method ?? kHttpVerbGET;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
            timeout = 0;
            redirectLimit = 32;
            useHttpContinue = true;
            chunkedTransfer = true;
            disposeDownloadHandlerOnDispose = true;
            disposeUploadHandlerOnDispose = true;
        }

        // ---- Request ----

        public string url { get { return m_Url; } set { m_Url = value; } }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public int redirectLimit { get; set; }
        public bool useHttpContinue { get; set; }
        public bool chunkedTransfer { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; }
        public bool disposeUploadHandlerOnDispose { get; set; }
        public bool isModifiable { get { return m_Operation == null; } }

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            }
            if (value == null)
            {
                throw new ArgumentException("Cannot set a Request header with a null");
            }
            if (!isModifiable)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent and its request headers cannot be altered");
            }
            m_RequestHeaders[name] = value;
        }

        // ---- Reply ----

        public bool isDone { get { return m_IsDone; } }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public Result result { get; private set; }
        /// <summary>
        /// Set only once the whole reply is in, so it reads 0 while downloading; Unity counts bytes
        /// as they arrive.
        /// </summary>
        public ulong downloadedBytes { get; private set; }
        /// <summary>
        /// Set to the full body length before anything is sent, unlike Unity, which counts bytes as
        /// they go out.
        /// </summary>
        public ulong uploadedBytes { get; private set; }

        // ---- Sending ----

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
            }
            m_Operation = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cancel = new CancellationTokenSource();
            if (timeout > 0)
            {
                m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            }
            HttpRequestMessage message;
            try
            {
                message = BuildMessage();
            }
            catch (Exception e)
            {
                Finish(0, null, null, e.Message, Result.ConnectionError);
                return m_Operation;
            }
            CancellationToken token = m_Cancel.Token;
            Task.Run(() => Run(message, token));
            return m_Operation;
        }

        [Obsolete("Use SendWebRequest. It returns a UnityWebRequestAsyncOperation which contains a reference to the WebRequest object.")]
        public AsyncOperation Send()
        {
            return SendWebRequest();
        }

        private HttpRequestMessage BuildMessage()
        {
            if (string.IsNullOrEmpty(m_Url))
            {
                throw new InvalidOperationException("URL is empty");
            }
            string target = HostMap.Rewrite(m_Url);
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), target);
            string contentType = null;
            foreach (KeyValuePair<string, string> header in m_RequestHeaders)
            {
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    contentType = header.Value;
                    continue;
                }
                message.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            if (uploadHandler != null && uploadHandler.data != null)
            {
                ByteArrayContent content = new ByteArrayContent(uploadHandler.data);
                string type = contentType ?? uploadHandler.contentType ?? "application/octet-stream";
                content.Headers.TryAddWithoutValidation("Content-Type", type);
                message.Content = content;
                uploadedBytes = (ulong)uploadHandler.data.Length;
            }
            return message;
        }

        private async Task Run(HttpRequestMessage message, CancellationToken token)
        {
            try
            {
                using (message)
                using (HttpResponseMessage response = await s_Client.SendAsync(message, HttpCompletionOption.ResponseContentRead, token).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
                    {
                        headers[header.Key] = string.Join(", ", header.Value);
                    }
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Content.Headers)
                    {
                        headers[header.Key] = string.Join(", ", header.Value);
                    }
                    int status = (int)response.StatusCode;
                    string httpError = null;
                    Result outcome = Result.Success;
                    if (status >= 400)
                    {
                        httpError = "HTTP/" + response.Version.ToString(2) + " " + status + " " + (response.ReasonPhrase ?? string.Empty).Trim();
                        outcome = Result.ProtocolError;
                    }
                    Finish(status, body, headers, httpError, outcome);
                }
            }
            catch (OperationCanceledException)
            {
                Finish(0, null, null, m_Disposed ? "Request aborted" : (timeout > 0 && !m_Disposed ? "Request timeout" : "Request aborted"), Result.ConnectionError);
            }
            catch (Exception e)
            {
                Exception inner = e;
                while (inner.InnerException != null)
                {
                    inner = inner.InnerException;
                }
                Finish(0, null, null, "Cannot connect to destination host (" + inner.Message + ")", Result.ConnectionError);
            }
        }

        private void Finish(long status, byte[] body, Dictionary<string, string> headers, string errorText, Result outcome)
        {
            responseCode = status;
            error = errorText;
            result = outcome;
            isNetworkError = outcome == Result.ConnectionError;
            isHttpError = outcome == Result.ProtocolError;
            if (body != null)
            {
                downloadedBytes = (ulong)body.Length;
                if (downloadHandler != null)
                {
                    downloadHandler.Receive(body);
                }
            }
            Thread.MemoryBarrier();
            m_IsDone = true;
            m_Operation.Complete();
        }

        public void Dispose()
        {
            if (m_Disposed)
            {
                return;
            }
            m_Disposed = true;
            if (m_Cancel != null && !m_IsDone)
            {
                m_Cancel.Cancel();
            }
            if (disposeDownloadHandlerOnDispose && downloadHandler != null)
            {
                downloadHandler.Dispose();
            }
            if (disposeUploadHandlerOnDispose && uploadHandler != null)
            {
                uploadHandler.Dispose();
            }
        }

        // ---- Makers ----

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (formData != null)
            {
                byte[] data = formData.data;
                if (data.Length > 0)
                {
                    request.uploadHandler = new UploadHandlerRaw(data);
                }
                foreach (KeyValuePair<string, string> header in formData.headers)
                {
                    request.SetRequestHeader(header.Key, header.Value);
                }
            }
            return request;
        }

        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerAssetBundle(uri, version, crc), null);
        }

        /// <summary>Unity's URL encoding: spaces become '+', other reserved characters %XX.</summary>
        public static string EscapeURL(string s)
        {
            return EscapeURL(s, Encoding.UTF8);
        }

        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            StringBuilder builder = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*')
                {
                    builder.Append(c);
                }
                else if (c == ' ')
                {
                    builder.Append('+');
                }
                else
                {
                    builder.Append('%').Append(((int)b).ToString("x2"));
                }
            }
            return builder.ToString();
        }
    }
}
