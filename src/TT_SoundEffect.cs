/*
 * Wraps each AudioSource in a TT_EffectSlot that remembers its own pitch and volume, so the real
 * source can be recomputed from the global sound-effects volume and the game time scale. OnEnable
 * registers with SoundEffectsManager, rebuilds the slots from this object's sources with a random
 * pitch spread, then syncs both values. A time-scale message resyncs pitch, and AddSource and
 * RemoveSource manage further sources.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Lornevel;

public class TT_SoundEffect : MonoBehaviour, ISoundEffect
{
    public float delay;
    public float pitchRange = 0.1f;

    public int SourceCount { get { return sources.Count; } }

    /// <summary>
    /// The index must be below SourceCount.
    /// </summary>
    public TT_EffectSlot GetSouce(int index)
    {
        return sources[index];
    }

    public class TT_EffectSlot
    {
        public TT_EffectSlot(AudioSource audio)
        {
            source = audio;
            // The slot takes the source's current pitch and volume as its base, and later syncs
            // scale from these.
            unTimescaledPitch = audio.pitch;
            localVolume = source.volume;
        }

        private readonly AudioSource source;
        private float unTimescaledPitch;
        private float localVolume;
        /// <summary>
        /// The time factor is 1 - MaxInfluence + MaxInfluence * Scale; at 1 it is just Scale, so
        /// half time halves pitch.
        /// </summary>
        private static float MaxInfluence = 1f;

        public AudioSource Source
        {
            get { return source; }
        }

        public float LocalVolume
        {
            get { return localVolume; }
            set 
            { 
                localVolume = value;
                SyncWithGameVolume();
            }
        }

        public float Pitch
        {
            get { return unTimescaledPitch; }
            set
            {
                unTimescaledPitch = value;
                SyncWithTimescale();
            }
        }
        
        public void SyncWithGameVolume()
        {
            // The real volume is the manager volume times the local volume, e.g. 0.8 * 0.5 = 0.4.
            source.volume = MonoSingleton<SoundEffectsManager>.Instance.Volume * localVolume;
        }

        public void SyncWithTimescale()
        {
            source.pitch = unTimescaledPitch * (1f - MaxInfluence + MaxInfluence * TT_Time.Scale);
        }
    }

    readonly List<TT_EffectSlot> sources = new List<TT_EffectSlot>();

    void Awake()
    {
        Messenger.AddListener<TT_TimescaleUpdatedArgs>(TT_Time.TimeScaleUpdatedMessage, OnTimescaleUpdated);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<TT_TimescaleUpdatedArgs>(TT_Time.TimeScaleUpdatedMessage, OnTimescaleUpdated);
    }

    void OnEnable()
    {
        MonoSingleton<SoundEffectsManager>.Instance.RegisterSoundEffect(this);
        // Cleared on each enable, so sources added through AddSource from other objects are
        // dropped and only this object's AudioSources are rewrapped.
        sources.Clear();

        foreach (var source in GetComponents<AudioSource>().Where(s => sources.All(e => e.Source != s)))
        {
            // Only sources already playing from playOnAwake are restarted with the delay.
            if (source.playOnAwake && source.isPlaying)
            {
                source.PlayDelayed(delay);
            }
            // Pitch falls in [1 - range/2, 1 + range/2], which is 0.95..1.05 for 0.1. It is set
            // before the slot is built, so the slot stores it as the base pitch.
            source.pitch = 1f - (pitchRange * 0.5f) + (Random.value * pitchRange);
            sources.Add(new TT_EffectSlot(source));
        }

        SyncWithGameVolume();
        SyncWithTimeScale();
    }

    void OnDisable()
    {
        // The check covers the case where no manager instance exists any more.
        if (MonoSingleton<SoundEffectsManager>.Instance != null)
        {
            MonoSingleton<SoundEffectsManager>.Instance.UnregisterSoundEffect(this);
        }
    }

    void OnTimescaleUpdated(TT_TimescaleUpdatedArgs args)
    {
        SyncWithTimeScale();
    }

    public UnityEngine.AudioSource AddSource(UnityEngine.AudioSource source)
    {
        // A source that is already wrapped is returned as it is, with no second slot.
        if (sources.FirstOrDefault(s => s.Source == source) != null)
        {
            return source;
        }

        // The whole list is resynced, not only the new slot.
        sources.Add(new TT_EffectSlot(source));
        SyncWithGameVolume();
        SyncWithTimeScale();
        return source;
    }


    public void RemoveSource(AudioSource source)
    {
        var slot = sources.FirstOrDefault(s => s.Source == source);
        if (slot != null)
        {
            // Removing only unwraps the source; it keeps its last volume and pitch.
            sources.Remove(slot);
        }
    }

    public void SyncWithGameVolume()
    {
        foreach (var source in sources)
        {
            source.SyncWithGameVolume();
        }
    }

    public void SyncWithTimeScale()
    {
        foreach (var source in sources)
        {
            source.SyncWithTimescale();
        }
    }

    public void SetLocalVolume(float volume, AudioSource source)
    {
        // Only the first slot for that source changes; unknown sources are ignored.
        for (int i = 0, max = sources.Count; i < max; i++)
        {
            if (sources[i].Source == source)
            {
                sources[i].LocalVolume = volume;
                break;
            }
        }
    }
}
