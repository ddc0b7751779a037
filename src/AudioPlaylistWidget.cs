/*
 * Plays a sequence of audio clips from an asset bundle named after the displayed actor's state,
 * with the music dimmed for the widget's lifetime. SetDisplayObject stores the display and starts
 * StartAudio. StartAudio sets the title, waits in DoPrepareToStart for the bundle, reads optional
 * subtitle data, and loads the clips in name order. It then runs subtitle playback and clip
 * playback side by side. Without subtitle data, each clip's name serves as the localization key
 * for the description. On destroy the music is restored and the played name is broadcast.
 */
using System;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Helpers;
using System.Collections;

public class AudioPlaylistWidget : Widget {
	private const string hasvoicedplaylist = "hasvoicedplaylist";

	public Text itemTitle;
	public Text itemDescription;

	private List<SubtitleEntry> loadedSubtitles;

    protected AudioClip[] AudioClips;
	[Serializable]
    public class SubtitleData
    {
        public List<SubtitleEntry> entries;
    }

    [Serializable]
    public class SubtitleEntry
    {
        public SubtitleEntry()
        {
        }

        public SubtitleEntry(string key, float startTime, float endTime)
        {
            this.key = key;
            this.startTime = startTime;
            this.endTime = endTime;
        }

        public float Duration { get { return endTime - startTime; } }

        public string key;
        public float startTime;
        public float endTime;
    }
    protected ActorDisplay display;
	/// <summary>
	/// Drives the title key, the bundle URL and the broadcast; the base version uses the actor
	/// state's name, and subclasses can override it.
	/// </summary>
	protected virtual string AudioToPlay { get { return display.Actor.State.Name;} }

    bool HasSubtitleData { get { return loadedSubtitles != null; } }

    void Awake()
	{
		MonoSingleton<GameController>.Instance.MusicMan.DimVolume(true);
	}
	
	void OnDestroy()
	{	
		MonoSingleton<GameController>.Instance.MusicMan.DimVolume(false);
		Messenger.Broadcast<string>(Messages.AudioPlaylistPlayed, AudioToPlay);
	}
	
	public override void SetDisplayObject(WidgetDisplay display)
	{
		this.display = display as ActorDisplay;
		StartCoroutine( StartAudio() );
	}
	
	System.Collections.IEnumerator StartAudio()
    {
        // For example, an AudioToPlay of "intro" gives the key "tooltip_intro".
        string key = string.Format("tooltip_{0}", AudioToPlay);

        itemTitle.text = TextLocalization.Get(key);

        itemDescription.text = string.Empty;

        yield return DoPrepareToStart();
        if (HasSubtitleData)
            StartCoroutine(DoPlaySubtitles());
        yield return DoPlayAudio();
    }

	protected IEnumerator DoPrepareToStart()
    {
		SoundBundleManager sbm = GameController.Story.SoundBundleMan;
        string bundleUrl = SoundBundleManager.ToOnelinerBundleUrl(AudioToPlay);
        
		// Polls once per frame until the bundle is reported loaded, because the subtitle read
		// below fetches the bundle directly.
		while ( !MonoSingleton<AssetBundleManager>.Instance.IsLoaded( bundleUrl ) )
		{
			yield return null;
		}

        GetOptionalSubtitleData(bundleUrl);

        // After this load, the clips are sorted by asset name, so "a_01" plays before "a_02".
        yield return sbm.LoadOnelinerBundle(AudioToPlay);
		
		// bundle has been loaded

        AudioClips = sbm.GetAllOneliners(bundleUrl).OrderBy(p => p.name).ToArray();
    }

    private void GetOptionalSubtitleData(string bundleUrl)
    {
        AssetBundle a = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(bundleUrl);
        if (a == null)
        {
            Debug.LogErrorFormat("Bundle {0} does not exist.", bundleUrl);
            return;
        }

        TextAsset subtitleXml = a.LoadAsset<TextAsset>("SubtitleData");
        if (subtitleXml != null)
        {
            SubtitleData subtitledata = XmlSerializer.DeserializeXml<SubtitleData>(subtitleXml.text);
            if (subtitledata != null && subtitledata.entries != null && subtitledata.entries.Count > 0)
            {
                loadedSubtitles = new List<SubtitleEntry>();

                // The loop below runs until lastTime passes the latest start time.
                float lastTimestamp = subtitledata.entries.Max(e => e.startTime);
                var sortedEntries = subtitledata.entries.OrderBy(s => s.startTime);
                float lastTime = 0f;

                // An entry whose endTime is not past its startTime is skipped. An empty entries
                // list is not used.
                while (lastTime <= lastTimestamp)
                {
                    // Takes the earliest entry that starts at or after lastTime and has a positive
                    // length. Entries that start before lastTime, which are overlaps, are passed
                    // over.
                    SubtitleEntry currentEntry = sortedEntries.FirstOrDefault(e => e.startTime >= lastTime && e.endTime > e.startTime);
                    if (currentEntry == null)
                        break;

                    // A gap before the next entry is filled with an empty-key entry, and the real
                    // entry is added on the next pass. Example: entries 2–5 and 5–7 give blank
                    // 0–2, then 2–5, then 5–7. lastTime becomes 7, which is past 5, and the loop
                    // ends.
                    SubtitleEntry newEntry = (currentEntry.startTime == lastTime) ? currentEntry : new SubtitleEntry(String.Empty, lastTime, currentEntry.startTime);

                    loadedSubtitles.Add(newEntry);
                    lastTime = newEntry.endTime;
                }
            }
        }
    }

    protected virtual IEnumerator DoPlayAudio()
    {
        // Each clip goes through DisplayPanel, and the loop waits for the clip's length, so clips
        // play back to back.
        var count = AudioClips.Length;
	    for (var i = 0; i < count; i++)
	    {
	        if (!HasSubtitleData)
	            itemDescription.text = TextLocalization.Get(AudioClips[i].name);

            // The voice flag comes from the actor state's "hasvoicedplaylist" bool.
            bool isVoice = display.Info.Actor.State.GetBool(hasvoicedplaylist);
            DisplayPanel.PlayAudio(AudioClips[i], isVoice);
            yield return new WaitForSeconds(AudioClips[i].length);
	    }
        itemDescription.text = string.Empty;
    }

    private IEnumerator DoPlaySubtitles()
    {
        for (int i = 0; i < loadedSubtitles.Count; i++)
        {
            // A filler entry clears the text. Each subtitle stays for its Duration on its own
            // clock, which does not follow clip lengths.
            itemDescription.text = string.IsNullOrEmpty(loadedSubtitles[i].key) ? string.Empty : TextLocalization.Get(loadedSubtitles[i].key);
            yield return new WaitForSeconds(loadedSubtitles[i].Duration);
        }
    }
}
