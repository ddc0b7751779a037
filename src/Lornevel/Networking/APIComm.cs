using System;
using System.Text;
using UnityEngine;

namespace Lornevel.Networking
{
    /// <summary>
    /// Base of the ways the game talks to its web API. A protocol queues the calls, maps each reply
    /// to a ProfileErrors value and hands the result to the callbacks; ProfileMan drives it.
    /// </summary>
    public abstract class APIComm
    {
        private static readonly DateTime SessionStart = DateTime.UtcNow;

        protected APIComm(string apiUrl)
        {
            ApiUrl = apiUrl;
        }

        /// <summary>
        /// Base address of the API, ending in a slash; call paths are appended to it.
        /// </summary>
        public string ApiUrl { get; private set; }

        /// <summary>
        /// Request bodies are JSON text.
        /// </summary>
        public Encoding Encoding { get { return Encoding.UTF8; } }

        public string ContentType { get { return "application/json"; } }

        /// <summary>
        /// Whole seconds since this game session began.
        /// </summary>
        public long SessionTimestamp
        {
            get { return (long)(DateTime.UtcNow - SessionStart).TotalSeconds; }
        }

        public static string LoggedInElsewhereMessage { get { return Messages.LoggedInElsewhere; } }

        public static string ForceUpdateMessage { get { return Messages.ForceUpdate; } }

        /// <summary>
        /// The JSON object in a reply body, or null when the body is empty or no JSON object.
        /// </summary>
        public static JSONObject ParseJSONFromResponse(string response)
        {
            if (string.IsNullOrEmpty(response) || !response.TrimStart().StartsWith("{"))
            {
                return null;
            }
            return JSONObject.Parse(response);
        }

        public virtual void OpenUrl(string url)
        {
            Application.OpenURL(url);
        }

        internal abstract void Login(LoginData loginData, Action<InternalRequestData> internalCallback, Action<ProfileRequestData> externalCallback);

        internal abstract void OpenKabasTrainer();

        internal abstract int DoCall(string path, string httpMethod, string data, Action<InternalRequestData> internalCallback, Action<ProfileRequestData> externalCallback, bool authorized = true);

        public abstract void CancelRequest(int requestId);

        public abstract void UpdateCalls();

        internal abstract void CheckAPIConnection(Action<InternalRequestData> internalCallback);

        internal abstract void CheckVersion(Action<InternalRequestData> internalCallback, Action<ProfileRequestData> externalCallback);
    }
}
