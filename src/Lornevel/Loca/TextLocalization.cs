using System.Collections.Generic;
using System.Text.Json;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Loca
{
    /// <summary>
    /// Looks up the texts of the game by key. Each language has one text table, a flat JSON object
    /// (key to text) kept as the text asset Resources/loca/&lt;language&gt; (e.g. loca/nl-be).
    /// A key that is not in the table is handed back as it is, so a missing text shows its key.
    /// </summary>
    public static class TextLocalization
    {
        /// <summary>
        /// Folder of the text tables inside Resources.
        /// </summary>
        public static readonly string LocaFolder = "loca/";

        private static readonly Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();
        private static Dictionary<string, string> currentTable = new Dictionary<string, string>();
        private static string currentLanguage;

        /// <summary>
        /// The selected language in lower case ("nl-be"), or null before SelectLanguage. It is the
        /// first folder of every localized bundle path.
        /// </summary>
        public static string CurrentLanguage
        {
            get { return currentLanguage; }
        }

        /// <summary>
        /// Forgets the loaded tables and the selected language.
        /// </summary>
        public static void Init()
        {
            tables.Clear();
            currentTable = new Dictionary<string, string>();
            currentLanguage = null;
        }

        /// <summary>
        /// Loads the table of the language (once) and makes it the one Get reads.
        /// </summary>
        public static void SelectLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
            {
                Debug.LogError("TextLocalization: no language given");
                return;
            }

            language = language.ToLower();
            Dictionary<string, string> table;
            if (!tables.TryGetValue(language, out table))
            {
                table = LoadTable(language);
                tables[language] = table;
            }

            currentTable = table;
            currentLanguage = language;
        }

        public static bool Contains(string key)
        {
            return key != null && currentTable.ContainsKey(key);
        }

        /// <summary>
        /// The text of the key in the current language, with the username placeholders
        /// (GlobalNames.UsernamePlaceholderStrings) filled in once a profile is loaded. A missing key
        /// gives the key back.
        /// </summary>
        public static string Get(string key)
        {
            if (key == null)
            {
                return string.Empty;
            }

            string text;
            if (!currentTable.TryGetValue(key, out text))
            {
                return key;
            }

            return FillUsername(text);
        }

        private static string FillUsername(string text)
        {
            if (text.IndexOf('%') < 0 || !ProfileMan.HasProfile)
            {
                return text;
            }

            string username = ProfileMan.Instance.Profile.Username;
            foreach (string placeholder in GlobalNames.UsernamePlaceholderStrings)
            {
                text = text.Replace(placeholder, username);
            }
            return text;
        }

        private static Dictionary<string, string> LoadTable(string language)
        {
            var table = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>(LocaFolder + language);
            if (asset == null || string.IsNullOrEmpty(asset.text))
            {
                Debug.LogErrorFormat("TextLocalization: no text table for {0}", language);
                return table;
            }

            try
            {
                using (JsonDocument document = JsonDocument.Parse(asset.text))
                {
                    foreach (JsonProperty entry in document.RootElement.EnumerateObject())
                    {
                        table[entry.Name] = entry.Value.ValueKind == JsonValueKind.String ? entry.Value.GetString() : entry.Value.ToString();
                    }
                }
            }
            catch (JsonException e)
            {
                Debug.LogErrorFormat("TextLocalization: text table for {0} is not a JSON object: {1}", language, e.Message);
            }
            return table;
        }
    }
}
