using System;

namespace Lornevel.Networking
{
    /// <summary>
    /// One queued web call as the communication protocol keeps it: the body sent, the callbacks,
    /// and, once the reply is in, the parsed JSON and the mapped error.
    /// </summary>
    public class InternalRequestData
    {
        public int Id;
        public string data;
        public Action<InternalRequestData> callback;
        public Action<ProfileRequestData> externalCallback;
        public JSONObject json;
        public ProfileErrors error;
    }
}
