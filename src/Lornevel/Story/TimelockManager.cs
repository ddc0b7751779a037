using System.Collections.Generic;
using System.Linq;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Story
{
    /// <summary>
    /// Keeps the time locks of the story (TimeLocks.InitialiseTimelocks). A lock passes once the
    /// child's current school week reaches the week the lock names, or once the lock has been
    /// bought on the server (Purchase.PurchaseTimelock). Both come from the server's profile reply:
    /// "schoolweek" (the current school week), "schoolweekdaysleft" (the days until the next school
    /// week begins) and "timelocks" (the ids of the bought locks). Until that reply has arrived
    /// every lock holds.
    /// </summary>
    public class TimelockManager : MonoSingleton<TimelockManager>
    {
        /// <summary>
        /// One lock: the school week that opens it and the localization keys of its message, its
        /// reminder and the message shown after buying it.
        /// </summary>
        public class TimeLock
        {
            public int WeekId { get; set; }
            public string Message { get; set; }
            public string Reminder { get; set; }
            public string PurchasedMessage { get; set; }
        }

        private const string ProfilePath = "profile";
        private const string SchoolWeekKey = "schoolweek";
        private const string DaysLeftInSchoolWeekKey = "schoolweekdaysleft";
        private const string PurchasedTimelocksKey = "timelocks";
        private const string ActivatedTimelocksPrefsKey = "activatedtimelocks_{0}";
        private const int DaysPerWeek = 7;

        private readonly Dictionary<string, TimeLock> timelocks = new Dictionary<string, TimeLock>();
        private readonly HashSet<string> purchasedTimelocks = new HashSet<string>();
        private readonly List<string> activatedTimelocks = new List<string>();
        private int currentSchoolWeek;
        private int daysLeftInSchoolWeek = DaysPerWeek;
        private string activatedForProfile;

        public List<AudioClip> TimelockAudioList { get; set; }

        public bool IsAudioLoaded { get { return TimelockAudioList != null; } }

        /// <summary>
        /// The most recently activated lock that still holds, or null.
        /// </summary>
        public string ActiveTimelockId
        {
            get
            {
                LoadActivatedTimelocks();
                for (int i = activatedTimelocks.Count - 1; i >= 0; i--)
                {
                    if (!IsTimelockPassed(activatedTimelocks[i]))
                    {
                        return activatedTimelocks[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Days until the active lock's school week begins, 0 without an active lock: the days left
        /// in the current school week and 7 for each week after it. The wait is shown one week at a
        /// time, so it is at most 7 days.
        /// </summary>
        public int DaysLeft
        {
            get
            {
                string active = ActiveTimelockId;
                int weeksLeft;
                if (active == null || !GetWeeksLeft(active, out weeksLeft) || weeksLeft <= 0)
                {
                    return 0;
                }
                return System.Math.Min((weeksLeft - 1) * DaysPerWeek + daysLeftInSchoolWeek, DaysPerWeek);
            }
        }

        /// <summary>
        /// Requested by the debug console. Time locks cannot be switched off: they pass only by the
        /// school week or by a purchase, so the request is refused.
        /// </summary>
        public bool OverrideTimelocks
        {
            set
            {
                if (value)
                {
                    Debug.LogWarning("Timelocks cannot be overridden; they pass by school week or by purchase.");
                }
            }
        }

        /// <summary>
        /// Registers the locks; a lock registered again replaces the earlier one.
        /// </summary>
        public void AddTimelocks(Dictionary<string, TimeLock> locks)
        {
            foreach (KeyValuePair<string, TimeLock> pair in locks)
            {
                timelocks[pair.Key] = pair.Value;
            }
        }

        public bool IsTimelockPassed(string timelockId)
        {
            TimeLock timelock;
            if (timelockId == null || !timelocks.TryGetValue(timelockId, out timelock))
            {
                Debug.LogWarning(string.Format("Unknown timelock {0}", timelockId));
                return false;
            }
            return purchasedTimelocks.Contains(timelockId) || currentSchoolWeek >= timelock.WeekId;
        }

        /// <summary>
        /// False for an unknown lock. Otherwise gives the school weeks until the lock opens (0 once
        /// it has passed).
        /// </summary>
        public bool GetWeeksLeft(string timelockId, out int weeksLeft)
        {
            weeksLeft = 0;
            TimeLock timelock;
            if (timelockId == null || !timelocks.TryGetValue(timelockId, out timelock))
            {
                return false;
            }
            if (!IsTimelockPassed(timelockId))
            {
                weeksLeft = timelock.WeekId - currentSchoolWeek;
            }
            return true;
        }

        /// <summary>
        /// Marks the lock as met by the player, which makes it the active lock shown in the HUD until
        /// it passes. Activation is kept per profile across sessions.
        /// </summary>
        public void ActivateTimelock(string timelockId)
        {
            if (!timelocks.ContainsKey(timelockId) || IsTimelockPassed(timelockId))
            {
                return;
            }
            LoadActivatedTimelocks();
            activatedTimelocks.Remove(timelockId);
            activatedTimelocks.Add(timelockId);
            SaveActivatedTimelocks();
            Messenger.Broadcast(Messages.TimelockActivated);
            Messenger.Broadcast(Messages.TimelockUpdated);
        }

        public bool HasTimelockBeenActivated(string timelockId)
        {
            LoadActivatedTimelocks();
            return activatedTimelocks.Contains(timelockId);
        }

        public string GetReminderKey(string timelockId)
        {
            TimeLock timelock;
            return timelockId != null && timelocks.TryGetValue(timelockId, out timelock) ? timelock.Reminder : string.Empty;
        }

        public string GetPurchasedMessageKey(string timelockId)
        {
            TimeLock timelock;
            return timelockId != null && timelocks.TryGetValue(timelockId, out timelock) ? timelock.PurchasedMessage : string.Empty;
        }

        public AudioClip GetTimelockAudio(string audioName)
        {
            if (TimelockAudioList == null)
            {
                return null;
            }
            return TimelockAudioList.FirstOrDefault(clip => clip != null && clip.name == audioName);
        }

        /// <summary>
        /// Asks the server for the current school week and the bought locks. When the reply
        /// arrives, TimelockUpdated and UnlockedTimelocksUpdated are broadcast.
        /// </summary>
        public void UpdateTimelockData()
        {
            if (!ProfileMan.HasProfile)
            {
                return;
            }
            ProfileMan.Instance.GetData(ProfilePath, OnProfileReceived);
        }

        /// <summary>
        /// Forgets everything of the previous profile; the registered locks stay.
        /// </summary>
        public void GameReset()
        {
            currentSchoolWeek = 0;
            daysLeftInSchoolWeek = DaysPerWeek;
            purchasedTimelocks.Clear();
            activatedTimelocks.Clear();
            activatedForProfile = null;
            Messenger.Broadcast(Messages.TimelockUpdated);
        }

        private void OnEnable()
        {
            // The manager outlives scene loads, so its listener must too: the next login (after
            // ResetStory loaded the Preloader) has to bring the new child's week.
            Messenger.MarkAsPermanent(Messages.ProfileLoaded);
            Messenger.AddListener(Messages.ProfileLoaded, UpdateTimelockData);
        }

        private void OnDisable()
        {
            Messenger.RemoveListener(Messages.ProfileLoaded, UpdateTimelockData);
        }

        private void OnProfileReceived(ProfileRequestData data)
        {
            if (data.Error != ProfileErrors.None || data.JSON == null)
            {
                return;
            }

            currentSchoolWeek = data.JSON.ContainsKey(SchoolWeekKey) ? (int)data.JSON.GetNumber(SchoolWeekKey) : 0;
            daysLeftInSchoolWeek = data.JSON.ContainsKey(DaysLeftInSchoolWeekKey) ? (int)data.JSON.GetNumber(DaysLeftInSchoolWeekKey) : DaysPerWeek;
            purchasedTimelocks.Clear();
            JSONArray purchased = data.JSON.ContainsKey(PurchasedTimelocksKey) ? data.JSON.GetArray(PurchasedTimelocksKey) : null;
            if (purchased != null)
            {
                for (int i = 0; i < purchased.Length; i++)
                {
                    purchasedTimelocks.Add(purchased[i].Str);
                }
            }

            Messenger.Broadcast(Messages.TimelockUpdated);
            Messenger.Broadcast(Messages.UnlockedTimelocksUpdated);
        }

        private void LoadActivatedTimelocks()
        {
            if (!ProfileMan.HasProfile)
            {
                return;
            }
            string profileKey = string.Format(ActivatedTimelocksPrefsKey, ProfileMan.Instance.Profile.Id);
            if (profileKey == activatedForProfile)
            {
                return;
            }
            activatedForProfile = profileKey;
            activatedTimelocks.Clear();
            string stored = PlayerPrefs.HasKey(profileKey) ? PlayerPrefs.GetString(profileKey) : string.Empty;
            activatedTimelocks.AddRange(stored.Split('|').Where(id => !string.IsNullOrEmpty(id)));
        }

        private void SaveActivatedTimelocks()
        {
            if (activatedForProfile == null)
            {
                return;
            }
            PlayerPrefs.SetString(activatedForProfile, string.Join("|", activatedTimelocks.ToArray()));
            PlayerPrefs.Save();
        }
    }
}
