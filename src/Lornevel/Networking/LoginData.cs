using System.Globalization;
using UnityEngine;

namespace Lornevel.Networking
{
    /// <summary>
    /// What a child logs in with: the school code, the class (group) id, the number in the class
    /// and the password. The field names are those of the login form (as in PathSettings).
    /// </summary>
    public class LoginData
    {
        public static readonly string SchoolCodeField = "schoolcode";
        public static readonly string GroupIdField = "groupid";
        public static readonly string ClassNumberField = "classnumber";
        public static readonly string PasswordField = "password";
        public static readonly string ChildIdField = "childid";

        public LoginData(int schoolCode, int groupId, int classNumber, string password, int childId)
        {
            SchoolCode = schoolCode;
            GroupId = groupId;
            ClassNumber = classNumber;
            Password = password ?? string.Empty;
            ChildId = childId;
        }

        public int SchoolCode { get; private set; }

        public int GroupId { get; private set; }

        public int ClassNumber { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// 0 while the child's id is not known yet (a profile that was never logged in).
        /// </summary>
        public int ChildId { get; private set; }

        /// <summary>
        /// The login form. The child id is added only when asked for and known.
        /// </summary>
        public WWWForm ToWWWForm(bool includeChildId)
        {
            var form = new WWWForm();
            form.AddField(SchoolCodeField, SchoolCode.ToString(CultureInfo.InvariantCulture));
            form.AddField(GroupIdField, GroupId.ToString(CultureInfo.InvariantCulture));
            form.AddField(ClassNumberField, ClassNumber.ToString(CultureInfo.InvariantCulture));
            form.AddField(PasswordField, Password);
            if (includeChildId && ChildId > 0)
            {
                form.AddField(ChildIdField, ChildId.ToString(CultureInfo.InvariantCulture));
            }
            return form;
        }
    }
}
