using System;
using UnityEngine;

namespace Lornevel.Networking
{
    /// <summary>
    /// The game's door to its web API: logs the child in and keeps the Profile, and passes every
    /// other call on to the communication protocol, whose queue it runs each frame. Calls that
    /// find no server announce ConnectionLost; the first call that gets through again announces
    /// Reconnected.
    /// </summary>
    public class ProfileMan : MonoSingleton<ProfileMan>
    {
        private const string LogoutPath = "logout";
        private const string ChangeNamePath = "child/avatarname";

        private APIComm comm;
        private bool connectionLost;

        /// <summary>
        /// The logged-in child; null before login and after logout.
        /// </summary>
        public Profile Profile { get; private set; }

        public static bool HasProfile
        {
            get
            {
                ProfileMan profileMan = Instance;
                return profileMan != null && profileMan.Profile != null;
            }
        }

        /// <summary>
        /// Replaces the protocol (and so the API address). The game version is checked against
        /// the server's right away.
        /// </summary>
        public void SetCommunicationProtocol(APIComm protocol)
        {
            comm = protocol;
            comm.CheckVersion(OnVersionChecked, null);
        }

        private void Update()
        {
            // Requests wait in the protocol's queue; each frame may start the next one.
            if (comm != null)
            {
                comm.UpdateCalls();
            }
        }

        #region Login

        /// <summary>
        /// Logs in and loads the profile. ProfileLoaded is broadcast before the callback runs.
        /// </summary>
        public void Login(LoginData loginData, Action<ProfileRequestData> callback)
        {
            comm.Login(loginData, OnProfileReceived, callback);
        }

        /// <summary>
        /// Logs in only to read the account (id, avatarname, sex) of a new saved profile; the
        /// game's profile is left as it is.
        /// </summary>
        public void CheckCredentials(LoginData loginData, Action<ProfileRequestData> callback)
        {
            comm.Login(loginData, OnReply, callback);
        }

        public void Logout()
        {
            if (Profile != null)
            {
                comm.DoCall(LogoutPath, "POST", string.Empty, OnReply, null, true);
            }
            Profile = null;
        }

        private void OnProfileReceived(InternalRequestData request)
        {
            if (request.error == ProfileErrors.None && request.json != null)
            {
                Profile = new Profile(request.json);
                Profile.UpdateAchievements();
                Messenger.Broadcast(Messages.ProfileLoaded);
            }
            OnReply(request);
        }

        #endregion

        #region Account calls

        /// <summary>
        /// The names of a saved profile's child (username, avatarname), asked before login.
        /// </summary>
        public void GetUsername(int childId, Action<ProfileRequestData> callback)
        {
            comm.DoCall(string.Format("children/{0}/name", childId), "GET", string.Empty, OnReply, callback, false);
        }

        /// <summary>
        /// The classes of a school: {"array":[{"id","name"}]}, asked before login.
        /// </summary>
        public void GetClasses(int schoolCode, Action<ProfileRequestData> callback)
        {
            comm.DoCall(string.Format("schools/{0}/groups", schoolCode), "GET", string.Empty, OnReply, callback, false);
        }

        /// <summary>
        /// Sets the name the child goes by in the game. The server refuses names that are taken or
        /// not valid (UsernameNotUnique, UsernameInvalid).
        /// </summary>
        public void ChangeName(string name, Action<ProfileRequestData> callback)
        {
            var data = new JSONObject();
            data.Add("avatarname", name);
            comm.DoCall(ChangeNamePath, "PUT", data.ToString(), request =>
            {
                if (request.error == ProfileErrors.None && Profile != null)
                {
                    Profile.SetAvatarName(name);
                }
                OnReply(request);
            }, callback, true);
        }

        #endregion

        #region Calls

        /// <summary>
        /// Returns the request id, for CancelRequest.
        /// </summary>
        public int GetData(string path, Action<ProfileRequestData> callback)
        {
            return comm.DoCall(path, "GET", string.Empty, OnReply, callback, true);
        }

        public int PutData(string path, string data, Action<ProfileRequestData> callback)
        {
            return comm.DoCall(path, "PUT", data, OnReply, callback, true);
        }

        public int PostData(string path, JSONObject data, Action<ProfileRequestData> callback)
        {
            return comm.DoCall(path, "POST", data.ToString(), OnReply, callback, true);
        }

        public int DeleteData(string path, Action<ProfileRequestData> callback)
        {
            return comm.DoCall(path, "DELETE", string.Empty, OnReply, callback, true);
        }

        public void CancelRequest(int requestId)
        {
            comm.CancelRequest(requestId);
        }

        public void OpenUrl(string url)
        {
            comm.OpenUrl(url);
        }

        public void OpenKabasTrainer()
        {
            comm.OpenKabasTrainer();
        }

        /// <summary>
        /// Asks whether the API answers; the result shows as ConnectionLost or Reconnected.
        /// </summary>
        public void CheckAPIConnection()
        {
            comm.CheckAPIConnection(request => TrackConnection(request.error));
        }

        #endregion

        #region Replies

        private void OnReply(InternalRequestData request)
        {
            TrackConnection(request.error);
            if (request.externalCallback != null)
            {
                request.externalCallback(new ProfileRequestData(request.error, request.json));
            }
        }

        /// <summary>
        /// No answer at all (or a server in maintenance) means the connection is lost; any other
        /// answer means it is there.
        /// </summary>
        private void TrackConnection(ProfileErrors error)
        {
            bool unreachable = error == ProfileErrors.UnknownError || error == ProfileErrors.ServerInMaintenance;
            if (unreachable && !connectionLost)
            {
                connectionLost = true;
                Messenger.Broadcast(Messages.ConnectionLost, error);
            }
            else if (!unreachable && connectionLost)
            {
                connectionLost = false;
                Messenger.Broadcast(Messages.Reconnected);
            }
        }

        /// <summary>
        /// The server names the oldest game version it still serves; an older game must update.
        /// </summary>
        private void OnVersionChecked(InternalRequestData request)
        {
            OnReply(request);
            if (request.error != ProfileErrors.None || request.json == null || !request.json.ContainsKey("version"))
            {
                return;
            }

            System.Version required;
            if (System.Version.TryParse(request.json.GetString("version"), out required) && VersionInfo.Version < required)
            {
                Messenger.Broadcast(Messages.ForceUpdate);
            }
        }

        #endregion
    }
}
