using System;
using UnityEngine;
using Lornevel.Loca;

/// <summary>
/// A voice clip recorded once per language, set in the inspector. Clip gives the recording of the
/// current language, or the first one when that language has none.
/// </summary>
[Serializable]
public class LocalizedAudioClip
{
    [Serializable]
    public class LanguageClip
    {
        public string language;
        public AudioClip clip;
    }

    public LanguageClip[] clips = new LanguageClip[0];

    public AudioClip Clip
    {
        get
        {
            if (clips == null || clips.Length == 0)
            {
                return null;
            }

            string language = TextLocalization.CurrentLanguage;
            foreach (LanguageClip entry in clips)
            {
                if (entry != null && string.Equals(entry.language, language, StringComparison.OrdinalIgnoreCase))
                {
                    return entry.clip;
                }
            }
            return clips[0] != null ? clips[0].clip : null;
        }
    }
}
