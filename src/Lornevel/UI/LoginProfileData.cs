using Lornevel.Networking;

namespace Lornevel.UI
{
    /// <summary>
    /// A profile saved on this device for the login screen. It is kept as a JSON object (Obj) in
    /// the saved-profiles list in PlayerPrefs; the keys below are its field names.
    /// </summary>
    public class LoginProfileData
    {
        public static readonly string NameKey = "name";
        public static readonly string ChildIdKey = "childid";
        public static readonly string SchoolCodeKey = "schoolcode";
        public static readonly string GroupIdKey = "groupid";
        public static readonly string ClassNumberKey = "classnumber";
        public static readonly string PasswordKey = "password";

        public LoginProfileData(JSONObject obj)
        {
            Obj = obj ?? new JSONObject();
        }

        public JSONObject Obj { get; private set; }

        public string Name
        {
            get { return GetText(NameKey); }
            set { Obj.Add(NameKey, value ?? string.Empty); }
        }

        public int ChildId
        {
            get { return GetInt(ChildIdKey); }
            set { Obj.Add(ChildIdKey, value); }
        }

        public int SchoolCode
        {
            get { return GetInt(SchoolCodeKey); }
            set { Obj.Add(SchoolCodeKey, value); }
        }

        public int GroupId
        {
            get { return GetInt(GroupIdKey); }
            set { Obj.Add(GroupIdKey, value); }
        }

        public int ClassNumber
        {
            get { return GetInt(ClassNumberKey); }
            set { Obj.Add(ClassNumberKey, value); }
        }

        /// <summary>
        /// Empty when the password was removed from the saved profile; it must then be typed again.
        /// </summary>
        public string Password
        {
            get { return GetText(PasswordKey); }
            set { Obj.Add(PasswordKey, value ?? string.Empty); }
        }

        public LoginData ToLoginData()
        {
            return new LoginData(SchoolCode, GroupId, ClassNumber, Password, ChildId);
        }

        private string GetText(string key)
        {
            return Obj.ContainsKey(key) ? Obj.GetString(key) ?? string.Empty : string.Empty;
        }

        private int GetInt(string key)
        {
            if (!Obj.ContainsKey(key))
            {
                return 0;
            }
            double value = Obj.GetNumber(key);
            return double.IsNaN(value) ? 0 : (int)value;
        }
    }
}
