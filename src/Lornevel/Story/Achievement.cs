using UnityEngine;

namespace Lornevel.Story
{
    /// <summary>
    /// One achievement of the profile, as the server sends it: its name, icon, texts and whether
    /// the child has earned it. The audio is loaded on demand (AudioLoaderExtentions.LoadAudio).
    /// </summary>
    public class Achievement
    {
        private readonly JSONObject data;
        private bool audioLoaded;
        private AudioClip labelAudio;
        private AudioClip lockedAudio;
        private AudioClip unlockedAudio;

        public Achievement(JSONObject data)
        {
            this.data = data ?? new JSONObject();
        }

        public string Name { get { return GetString("name"); } }

        public string Icon { get { return GetString("icon"); } }

        public string Label { get { return GetString("label"); } }

        public string ShortLabel { get { return GetString("shortlabel"); } }

        public string LockedDescription { get { return GetString("lockeddescription"); } }

        public string UnlockedDescription { get { return GetString("unlockeddescription"); } }

        public bool Completed { get { return data.ContainsKey("completed") && data.GetBoolean("completed"); } }

        /// <summary>
        /// True once the audio clips have been assigned, even when the bundle lacked some of them.
        /// </summary>
        public bool IsLoaded { get { return audioLoaded; } }

        public AudioClip LabelAudio
        {
            get { return labelAudio; }
            set { labelAudio = value; audioLoaded = true; }
        }

        public AudioClip LockedAudio
        {
            get { return lockedAudio; }
            set { lockedAudio = value; audioLoaded = true; }
        }

        public AudioClip UnlockedAudio
        {
            get { return unlockedAudio; }
            set { unlockedAudio = value; audioLoaded = true; }
        }

        private string GetString(string key)
        {
            return data.ContainsKey(key) ? data.GetString(key) : string.Empty;
        }
    }
}
