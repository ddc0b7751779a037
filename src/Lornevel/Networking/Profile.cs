using System.Collections.Generic;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Networking
{
    /// <summary>
    /// The logged-in child as the server describes it ("profile" reply): id, names, grade, coins,
    /// avatar, pin code, Kabas flag and achievements. Changes made in the game are sent back to
    /// the server as they happen.
    /// </summary>
    public class Profile
    {
        private const string CoinsPath = "child/coins";
        private const string AvatarPath = "child/avatar";
        private const string AchievementsPath = "child/achievements";
        private const string PincodePath = "child/pincode";

        private const string MaleGender = "male";

        private readonly string username;
        private string avatarName;
        private string sex;
        private JSONObject avatar;
        private bool avatarRequested;
        private List<Achievement> achievements;
        private bool achievementsRequested;

        public Profile(JSONObject data)
        {
            Id = GetInt(data, "id", 0);
            username = GetText(data, "username");
            avatarName = GetText(data, "avatarname");
            sex = GetText(data, "sex");
            Grade = GetInt(data, "grade", 0);
            NbCoins = GetInt(data, "coins", 0);
            IsKabasUser = data.ContainsKey("kabas") && data.GetBoolean("kabas");

            if (data.ContainsKey("avatar") && data.GetObject("avatar") != null)
            {
                avatar = new JSONObject(data.GetObject("avatar"));
            }

            JSONObject pincode = data.ContainsKey("pincode") ? data.GetObject("pincode") : null;
            PinCodeSymbolIndex = GetInt(pincode, "symbol", -1);
            PinCodeColorIndex = GetInt(pincode, "color", -1);
            PinCodeNumber = GetInt(pincode, "number", -1);
            PinCodeLetter = GetText(pincode, "letter");
        }

        public int Id { get; private set; }

        /// <summary>
        /// The name the child chose in the game, or the account name while none is chosen.
        /// </summary>
        public string Username
        {
            get { return string.IsNullOrEmpty(avatarName) ? username : avatarName; }
        }

        public int Grade { get; private set; }

        public int NbCoins { get; private set; }

        public bool IsKabasUser { get; private set; }

        #region Coins

        /// <summary>
        /// Asks the server for the coins; CoinsUpdated is broadcast when the reply is in.
        /// </summary>
        public void UpdateCoins()
        {
            MonoSingleton<ProfileMan>.Instance.GetData(CoinsPath, OnCoinsReceived);
        }

        private void OnCoinsReceived(ProfileRequestData data)
        {
            if (data.Error != ProfileErrors.None || data.JSON == null || !data.JSON.ContainsKey("coins"))
            {
                return;
            }

            int previous = NbCoins;
            NbCoins = (int)data.JSON.GetNumber("coins");
            Messenger.Broadcast(Messages.CoinsUpdated, new CoinMessageArgs(NbCoins, previous));
        }

        #endregion

        #region Name

        internal void SetAvatarName(string name)
        {
            avatarName = name;
        }

        #endregion

        #region Avatar

        public bool HasAvatarInfo
        {
            get { return avatar != null; }
        }

        /// <summary>
        /// The avatar's gender; the child's own gender while the avatar has none.
        /// </summary>
        public bool HasMaleAvatar
        {
            get
            {
                string gender = avatar != null && avatar.ContainsKey("gender") ? avatar.GetString("gender") : sex;
                return gender == MaleGender;
            }
        }

        public bool IsProfileMale
        {
            get { return string.IsNullOrEmpty(sex) ? HasMaleAvatar : sex == MaleGender; }
        }

        /// <summary>
        /// Fetches the avatar again. When the server cannot be asked, the avatar is taken as empty
        /// (every slot then shows its default part), so callers waiting on HasAvatarInfo go on.
        /// </summary>
        public void UpdateAvatar()
        {
            if (avatarRequested)
            {
                return;
            }
            avatarRequested = true;
            avatar = null;
            MonoSingleton<ProfileMan>.Instance.GetData(AvatarPath, data =>
            {
                avatarRequested = false;
                avatar = data.Error == ProfileErrors.None && data.JSON != null ? data.JSON : new JSONObject();
            });
        }

        /// <summary>
        /// The part id the male avatar wears in a slot (BodyParts name), empty when none is set.
        /// </summary>
        public string GetMaleConfig(string slot)
        {
            return GetAvatarValue("male_" + slot.ToLower());
        }

        public string GetFemaleConfig(string slot)
        {
            return GetAvatarValue("female_" + slot.ToLower());
        }

        /// <summary>
        /// Keeps the given avatar keys (male_&lt;slot&gt;, female_&lt;slot&gt;, gender) and saves them on
        /// the server.
        /// </summary>
        public void SetAvatarData(JSONObject data)
        {
            if (avatar == null)
            {
                avatar = new JSONObject();
            }
            foreach (KeyValuePair<string, JSONValue> pair in data)
            {
                avatar.Add(pair.Key, pair.Value);
            }
            if (data.ContainsKey("gender"))
            {
                sex = data.GetString("gender");
            }
            MonoSingleton<ProfileMan>.Instance.PutData(AvatarPath, data.ToString(), null);
        }

        private string GetAvatarValue(string key)
        {
            return avatar != null && avatar.ContainsKey(key) ? avatar.GetString(key) : string.Empty;
        }

        #endregion

        #region Pin code

        public int PinCodeSymbolIndex { get; private set; }

        public int PinCodeColorIndex { get; private set; }

        public int PinCodeNumber { get; private set; }

        public string PinCodeLetter { get; private set; }

        public void UpdatePincode(int symbolIndex, int colorIndex, int number, string letter)
        {
            PinCodeSymbolIndex = symbolIndex;
            PinCodeColorIndex = colorIndex;
            PinCodeNumber = number;
            PinCodeLetter = letter;
            SavePincode();
        }

        public void UpdatePinSymbol(int symbolIndex)
        {
            PinCodeSymbolIndex = symbolIndex;
            SavePincode();
        }

        public void UpdatePinColor(int colorIndex)
        {
            PinCodeColorIndex = colorIndex;
            SavePincode();
        }

        public void UpdatePinNumber(int number)
        {
            PinCodeNumber = number;
            SavePincode();
        }

        public void UpdatePinLetter(string letter)
        {
            PinCodeLetter = letter;
            SavePincode();
        }

        private void SavePincode()
        {
            var data = new JSONObject();
            data.Add("symbol", PinCodeSymbolIndex);
            data.Add("color", PinCodeColorIndex);
            data.Add("number", PinCodeNumber);
            data.Add("letter", PinCodeLetter ?? string.Empty);
            MonoSingleton<ProfileMan>.Instance.PutData(PincodePath, data.ToString(), null);
        }

        #endregion

        #region Achievements

        public bool HasAchievementInfo
        {
            get { return achievements != null; }
        }

        public int NbAchievements
        {
            get { return achievements != null ? achievements.Count : 0; }
        }

        /// <summary>
        /// Fetches the achievements again. When the server cannot be asked the list is empty, so
        /// callers waiting on HasAchievementInfo go on.
        /// </summary>
        public void UpdateAchievements()
        {
            if (achievementsRequested)
            {
                return;
            }
            achievementsRequested = true;
            MonoSingleton<ProfileMan>.Instance.GetData(AchievementsPath, OnAchievementsReceived);
        }

        private void OnAchievementsReceived(ProfileRequestData data)
        {
            achievementsRequested = false;
            var list = new List<Achievement>();
            if (data.Error == ProfileErrors.None && data.JSON != null && data.JSON.ContainsKey("array"))
            {
                JSONArray array = data.JSON.GetArray("array");
                for (int i = 0; i < array.Length; i++)
                {
                    list.Add(new Achievement(array[i].Obj));
                }
            }
            achievements = list;
        }

        /// <summary>
        /// The achievement at a place in the list. A place the server sent nothing for reads as a
        /// blank achievement that is not completed.
        /// </summary>
        public Achievement GetAchievement(int index)
        {
            if (achievements != null && index >= 0 && index < achievements.Count)
            {
                return achievements[index];
            }
            return new Achievement(null);
        }

        public Achievement GetAchievement(string name)
        {
            if (achievements != null)
            {
                Achievement found = achievements.Find(a => a.Name == name);
                if (found != null)
                {
                    return found;
                }
            }
            return new Achievement(null);
        }

        /// <summary>
        /// Reply handler of reported actions: each achievement the action earned is kept as
        /// completed and announced with NewAchievement.
        /// </summary>
        public void OnAchievementReceived(ProfileRequestData data)
        {
            if (data.Error != ProfileErrors.None || data.JSON == null || !data.JSON.ContainsKey("achievements"))
            {
                return;
            }

            JSONArray earned = data.JSON.GetArray("achievements");
            for (int i = 0; i < earned.Length; i++)
            {
                JSONObject obj = earned[i].Obj;
                if (obj == null)
                {
                    continue;
                }
                var achievement = new Achievement(obj);
                if (achievements != null)
                {
                    int index = achievements.FindIndex(a => a.Name == achievement.Name);
                    if (index >= 0)
                    {
                        achievements[index] = achievement;
                    }
                    else
                    {
                        achievements.Add(achievement);
                    }
                }
                Messenger.Broadcast(Messages.NewAchievement, achievement.Name);
            }
        }

        #endregion

        private static int GetInt(JSONObject obj, string key, int fallback)
        {
            if (obj == null || !obj.ContainsKey(key))
            {
                return fallback;
            }
            double value = obj.GetNumber(key);
            return double.IsNaN(value) ? fallback : (int)value;
        }

        private static string GetText(JSONObject obj, string key)
        {
            return obj != null && obj.ContainsKey(key) ? obj.GetString(key) ?? string.Empty : string.Empty;
        }
    }
}
