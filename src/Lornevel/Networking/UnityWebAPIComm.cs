/*
 * Sends the game's requests to a web API with UnityWebRequest, one at a time, and turns each reply
 * into a ProfileErrors value before handing it to the caller's callback. Login runs in its own
 * coroutine: it posts the login form, keeps the returned access token as a cookie and then queues
 * a profile fetch. DoCall, CheckAPIConnection and CheckVersion only add entries to the requests
 * queue. UpdateCalls starts Call when nothing is in flight, Call sends the oldest entry, and
 * ProcessResult classifies its reply and invokes its internal callback. The token set by login is
 * shared by every later authorized call and by OpenUrl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Networking;

namespace Lornevel.Networking
{
    public class UnityWebAPIComm : APIComm
    {
        #region Properties

        /// <summary>
        /// Token from the last login reply; OpenUrl places it into URLs and it also forms _cookie.
        /// </summary>
        string _accessToken;
        /// <summary>
        /// Cookie header value of the form access_token=&lt;token&gt;, sent with every authorized
        /// DoCall request.
        /// </summary>
        string _cookie;
        /// <summary>
        /// Incremented before use, so the first id DoCall hands out is 1.
        /// </summary>
        int _lastRequestId;

        /// <summary>
        /// Used both as the JSON key read from the login reply and as the cookie name.
        /// </summary>
        static readonly string AccessToken = "access_token";

        public UnityWebAPIComm(string apiUrl) : base(apiUrl)
        {

        }

        #endregion

        #region Public Methods

        internal override void Login(LoginData loginData,
                                     Action<InternalRequestData> internalCallback,
                                     Action<ProfileRequestData> externalCallback)
        {
            // The login bypasses the request queue, so it is sent right away even while a queued
            // request is in flight.
            MonoSingleton<CoroutineRunner>.Instance.StartCoroutine(DoLogin(loginData, internalCallback, externalCallback));
        }

        IEnumerator DoLogin(LoginData loginData,
                            Action<InternalRequestData> internalCallback,
                            Action<ProfileRequestData> externalCallback)
        {
            // No slash is inserted between ApiUrl and the path, so ApiUrl is expected to end with
            // one; the same holds for the paths joined in DoCall.
            string url = string.Format("{0}v2/login", ApiUrl);

            UnityWebRequest request = UnityWebRequest.Post(url, loginData.ToWWWForm(false));
            yield return request.Send();

            // The login reply is read without checking the response code, so a failed login still
            // replaces the stored token. No reply at all reads as one without a token, so the
            // profile fetch below reports the lost connection.
            JSONObject json = ParseJSONFromResponse(request.downloadHandler.text) ?? new JSONObject();

            _accessToken = json.GetString(AccessToken);
            _cookie = string.Format("{0}={1}", AccessToken, _accessToken);

            // The profile fetch goes through the queue, so it is sent only once UpdateCalls picks
            // it up; its entry, carrying the error ProcessResult derived, is what reaches
            // internalCallback.
            DoCall("profile", "GET", string.Empty, (InternalRequestData InternalRequestData) =>
            {
                internalCallback(InternalRequestData);
            }, externalCallback, true);
        }

        /// <summary>
        /// Asks the server for an external platform url and opens it, with any %TOKEN% swapped by
        /// OpenUrl; no external callback is given, so the caller receives no result.
        /// </summary>
        internal override void OpenKabasTrainer()
        {
            DoCall("child/profile/externalplatformurl", "GET", string.Empty, (InternalRequestData request) =>
            {
                OpenUrl(request.json.GetString("url"));
            }, null, true);
        }

        public override void OpenUrl(string url)
        {
            // Replace changes every occurrence, so a url holding %TOKEN% twice gets the token in
            // both places.
            if (url.Contains("%TOKEN%"))
            {
                url = url.Replace("%TOKEN%", _accessToken);
            }

            base.OpenUrl(url);
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Builds the request but does not send it; the returned id can be passed to CancelRequest
        /// until the reply has been handled.
        /// </summary>
        internal override int DoCall(string path,
                                           string httpMethod,
                                           string data,
                                           Action<InternalRequestData> internalCallback,
                                           Action<ProfileRequestData> externalCallback,
                                           bool authorized = true)
        {
            // A buffer download handler is attached so GetResponse and ProcessResult can read the
            // reply body.
            UnityWebRequest request = new UnityWebRequest(ApiUrl + path, httpMethod)
            {
                downloadHandler = new DownloadHandlerBuffer()
            };

            // Empty or null data means the request carries no body.
            if (!string.IsNullOrEmpty(data))
            {
                request.uploadHandler = new UploadHandlerRaw(Encoding.GetBytes(data)) {contentType = ContentType};
            }

            if (authorized)
            {
                request.SetRequestHeader("Cookie", _cookie);

                // The gameSessionTime header is left out while SessionTimestamp is 0 or 1.
                if (SessionTimestamp != 0 && SessionTimestamp != 1)
                {
                    request.SetRequestHeader("gameSessionTime", SessionTimestamp.ToString(CultureInfo.InvariantCulture));
                }
            }

            // Content-Type is set even on requests without a body.
            request.SetRequestHeader("Content-Type", ContentType);

            int newId = ++_lastRequestId;

            UnityWebInternalRequestData unityWebInternalRequestData = new UnityWebInternalRequestData()
            {
                Id = newId,
                request = request,
                data = data,
                url = path,
                callback = internalCallback,
                externalCallback = externalCallback
            };

            // Call takes entries from the front, so requests go out in the order they were queued.
            this.requests.Add(unityWebInternalRequestData);

            return newId;
        }

        static void ReportAPIError(string errorMessage, string url, string request, string response, string context = null)
        {
            Bugsnag.NotifyAPIError(errorMessage, url, request, response, context);
        }

        /// <summary>
        /// Returns an empty string when no download handler is attached, as with CheckAPIConnection
        /// entries, so the substring checks in ProcessResult can still run on such replies.
        /// </summary>
        static string GetResponse(UnityWebInternalRequestData data)
        {
            if (data.request.downloadHandler != null) {
                return data.request.downloadHandler.text;
            }

            return string.Empty;
        }

        public override void CancelRequest(int requestId)
        {
            // The in-flight request has already been sent, so it is only flagged; Call then skips
            // ProcessResult and its callback never runs.
            if (_currentRequest != null && _currentRequest.Id == requestId)
            {
                _currentRequest.isCanceled = true;
                return;
            }

            for (int i = 0; i < requests.Count; i++)
            {
                if (requests[i].Id == requestId)
                {
                    // A queued entry is flagged and removed, so it is never sent. An id found
                    // nowhere is ignored.
                    requests[i].isCanceled = true;
                    requests.RemoveAt(i);

                    return;
                }
            }
        }

        /// <summary>
        /// Takes the oldest entry and sends it. _currentRequest stays set until the reply is
        /// handled, which keeps UpdateCalls from starting a second request; it is cleared even
        /// when a callback throws.
        /// </summary>
        IEnumerator Call()
        {
            _currentRequest = requests[0];
            requests.RemoveAt(0);

            yield return _currentRequest.request.Send();

            try
            {
                if (!_currentRequest.isCanceled)
                {
                    ProcessResult(_currentRequest);
                }
            }
            finally
            {
                _currentRequest = null;
            }
        }

        /// <summary>
        /// Maps the reply to one ProfileErrors value, stores it on the entry and only then invokes
        /// the internal callback. Checks run in a fixed order: network error, then 404, 503 and a
        /// body containing denied, then the JSON error string by status code.
        /// </summary>
        static void ProcessResult(UnityWebInternalRequestData requestData)
        {
            ProfileErrors error = ProfileErrors.None;

            // A network error sets UnknownError, but the status checks below still run and replace
            // it when one of them matches.
            if (requestData.request.isNetworkError)
            {
                ReportAPIError(requestData.request.error, requestData.url, requestData.data, requestData.request.error, "Networking");

                error = ProfileErrors.UnknownError;
            }

            if (requestData.request.responseCode == 404) {
                ReportAPIError(string.Format("Unknown request {0}", requestData.request.responseCode), requestData.url, requestData.data, GetResponse(requestData), "Networking");

                error = ProfileErrors.UnknownRequest;
            }
            else if (requestData.request.responseCode == 503) {
                error = ProfileErrors.ServerInMaintenance;
            }
            else if (GetResponse(requestData).Contains("denied")) {
                error = ProfileErrors.AccessDenied;
            } else {
                JSONObject json = ParseJSONFromResponse(GetResponse(requestData));

                // Stays no_error when there is no JSON or no error key, so none of the substring
                // checks below match.
                string errorString = "no_error";

                if (json != null && json.ContainsKey("error"))
                {
                    // When the error value has no string content, its JSON text is used instead,
                    // so the checks run against that text.
                    errorString = string.IsNullOrEmpty(json["error"].Str) ? json["error"].ToString() : json["error"].Str;
                }

                // For 400, an error string that matches none of the three codes is reported as
                // BadRequest; an error of username_not_unique, for example, gives
                // UsernameNotUnique without a report.
                if (requestData.request.responseCode == 400) {
                    if (errorString.Contains("username_not_unique")) {
                        error = ProfileErrors.UsernameNotUnique;
                    }
                    else if (errorString.Contains("validation_error")) {
                        error = ProfileErrors.UsernameInvalid;
                    }
                    else if (errorString.Contains("profile_not_found")) {
                        error = ProfileErrors.ProfileNotFound;
                    } else {
                        ReportAPIError(string.Format("Bad request {0}", requestData.request.responseCode), requestData.url, requestData.data, requestData.request.error, "Networking");

                        error = ProfileErrors.BadRequest;
                    }
                }
                else if (requestData.request.responseCode == 401) {
                    if (errorString.Contains("api_version_deprecated")) {
                        error = ProfileErrors.MustUpdate;
                    }
                    else if (errorString.Contains("invalid_credentials")) {
                        error = ProfileErrors.InvalidPassword;
                    }
                    else if (errorString == "unknown_user") {
                        error = ProfileErrors.UnknownUser;
                    }
                    else {
                        error = ProfileErrors.AccessDenied;
                    }
                }
                else if (requestData.request.responseCode == 500) {
                    if (errorString.Contains("logged_in_elsewhere")) {
                        error = ProfileErrors.LoggedInElsewhere;
                    }
                    else if (errorString.Contains("Error: invalid json"))
                    {
                        ReportAPIError(string.Format("API received invalid json {0}", requestData.request.responseCode), requestData.url, requestData.data, GetResponse(requestData));
                        error = ProfileErrors.InvalidJSON;
                    }
                    else {
                        ReportAPIError(string.Format("Internal server error for {0}", requestData.request.responseCode), requestData.url, requestData.data, GetResponse(requestData));
                        error = ProfileErrors.InternalServerError;
                    }
                } else {
                    // Every other status, including 200, lands in this branch, and only this
                    // branch stores the parsed JSON on the entry.
                    if (Application.isEditor && !string.IsNullOrEmpty(GetResponse(requestData))) {
                        // Only in the editor; the logged body is cut to its first 1000 characters.
                        Debug.LogFormat("received valid response from {0}: {1}", requestData.url, GetResponse(requestData).Substring(0, Math.Min(GetResponse(requestData).Length, 1000)));
                    }

                    // Without an error key the result stays None whatever the status; a 204 with
                    // an empty body, for example, passes as success.
                    if (json != null && json.ContainsKey("error")) {
                        if (errorString.Contains("invalid_credentials")) {
                            error = ProfileErrors.InvalidPassword;
                        }
                        else if (errorString == "unknown_user") {
                            error = ProfileErrors.UnknownUser;
                        }
                        else if (requestData.request.responseCode != 200) {
                            error = ProfileErrors.ConnectionFailed;
                        } else {
                            error = ProfileErrors.APIError;
                            Debug.Log(string.Format("Error in Response: {0}", json["error"].Str));
                        }
                    }

                    requestData.json = json;
                }
            }

            // Broadcasts go out before the callback runs, so listeners react first.
            if (error == ProfileErrors.LoggedInElsewhere)
            {
                Messenger.Broadcast(LoggedInElsewhereMessage);
            }

            if (error == ProfileErrors.MustUpdate)
            {
                Messenger.Broadcast(ForceUpdateMessage);
            }

            if (error != ProfileErrors.None)
            {
                Debug.LogWarningFormat("Profile error: {0} when trying to call {1} with data {2}", error, requestData.url, requestData.data);
            }

            requestData.error = error;

            // A null callback is allowed; CheckAPIConnection and CheckVersion queue whatever
            // callback their caller passed.
            if (requestData.callback != null)
            {
                requestData.callback(requestData);
            }

            // Logged after the callback for any non-200 status or error text, even when the reply
            // was mapped to None.
            if (!string.IsNullOrEmpty(requestData.request.error) || requestData.request.responseCode != 200) {
                Debug.LogWarningFormat("unexpected response from {0}: Response '{1}' Error: {2}", requestData.url, requestData.request.responseCode, requestData.request.error);
            }
        }

        /// <summary>
        /// Starts Call only when nothing is in flight, so one request is sent per completed reply
        /// and this method must be called repeatedly to drain the queue.
        /// </summary>
        public override void UpdateCalls()
        {
            if (_currentRequest == null && requests.Count > 0)
            {
                MonoSingleton<ProfileMan>.Instance.StartCoroutine(Call());
            }
        }

        /// <summary>
        /// Queues an OPTIONS request to the bare ApiUrl with no cookie, no body and no download
        /// handler, so ProcessResult sees an empty body.
        /// </summary>
        internal override void CheckAPIConnection(Action<InternalRequestData> internalCallback)
        {
            string url = ApiUrl;

            UnityWebRequest request;
            request = new UnityWebRequest(url, "OPTIONS");

            // These entries skip DoCall, so they get no id from _lastRequestId and no id is
            // returned for cancelling them.
            UnityWebInternalRequestData requestEntryForAPICheck = new UnityWebInternalRequestData()
            {
                url = url,
                request = request,
                callback = internalCallback
            };

            requests.Add(requestEntryForAPICheck);
        }

        internal override void CheckVersion(Action<InternalRequestData> internalCallback, Action<ProfileRequestData> externalCallback)
        {
            // Any platform not matched below, including Linux and the Windows editor, asks for the
            // standalonewindows version.
            string platform = "standalonewindows";

            if (Application.platform == RuntimePlatform.Android)
            {
                platform = "android";
            } else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platform = "ios";
            }
            else if (Application.platform == RuntimePlatform.OSXEditor ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                platform = "standaloneosx";
            }

            string url = string.Format("{0}gameversion/{1}", ApiUrl, platform);

            // Sent without the cookie or session header that an authorized DoCall adds.
            UnityWebRequest request = new UnityWebRequest(url, "GET")
            {
                downloadHandler = new DownloadHandlerBuffer()
            };

            UnityWebInternalRequestData requestEntryForAPICheck = new UnityWebInternalRequestData()
            {
                url = url,
                request = request,
                callback = internalCallback,
                externalCallback = externalCallback
            };

            requests.Add(requestEntryForAPICheck);
        }

        #endregion

        #region UnityWebRequest Specific

        /// <summary>
        /// First-in first-out queue of requests waiting to be sent; Call removes the head before
        /// sending it.
        /// </summary>
        readonly List<UnityWebInternalRequestData> requests = new List<UnityWebInternalRequestData>();

        /// <summary>
        /// The entry being sent or processed; null means UpdateCalls may start the next one.
        /// </summary>
        UnityWebInternalRequestData _currentRequest;

        /// <summary>
        /// Adds the Unity request, the path or url used in log messages, and the cancel flag to the
        /// shared request data.
        /// </summary>
        class UnityWebInternalRequestData : InternalRequestData
        {
            public string url;
            public UnityWebRequest request;
            public bool isCanceled;
        }

        #endregion
    }
}
