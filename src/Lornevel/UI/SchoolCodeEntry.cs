using System;
using System.Globalization;

namespace Lornevel.UI
{
    /// <summary>
    /// A school code as typed on the login form. A code written with "test" in front (for example
    /// "test1234") is a school of the public test server; the number behind it is the code.
    /// </summary>
    public class SchoolCodeEntry
    {
        private const string TestPrefix = "test";

        public SchoolCodeEntry(string text)
        {
            string entry = (text ?? string.Empty).Trim();

            if (entry.StartsWith(TestPrefix, StringComparison.OrdinalIgnoreCase))
            {
                IsTestAPI = true;
                entry = entry.Substring(TestPrefix.Length).Trim();
            }

            int code;
            IsValid = int.TryParse(entry, NumberStyles.None, CultureInfo.InvariantCulture, out code) && code > 0;
            Code = IsValid ? code : 0;
        }

        /// <summary>
        /// The school's number; 0 when the entry is no valid code.
        /// </summary>
        public int Code { get; private set; }

        public bool IsValid { get; private set; }

        public bool IsTestAPI { get; private set; }
    }
}
