namespace Lornevel.Networking
{
    /// <summary>
    /// The result of a web call as game code receives it. Callbacks run on errors too, so callers
    /// check Error before reading JSON; JSON is null for replies that carried none.
    /// </summary>
    public class ProfileRequestData
    {
        public ProfileRequestData(ProfileErrors error, JSONObject json)
        {
            Error = error;
            JSON = json;
        }

        public ProfileErrors Error { get; private set; }

        public JSONObject JSON { get; private set; }
    }
}
