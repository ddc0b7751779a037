/*
 * Each time a waypoint follower arrives, plays a clip on an AudioSource this component adds to
 * itself. Volume and pitch are drawn at random between their min and max, and the rolloff settings
 * are applied first.
 */
using UnityEngine;

public class SoundAtWaypoint : MonoBehaviour {
    public static readonly float pitchLimit = 3f;
    public static readonly float defaultMaxClipDistLogRolloff = 250f;
    public static readonly float defaultMaxClipDistLinRolloff = 20f;

    public AudioClip[] soundSelection;
    public bool logRollOff = true;
    public float minVolume = 1f;
    public float maxVolume = 1f;
    public float minPitch = 1f;
    public float maxPitch = 1f;
    public float maxClipDistance = defaultMaxClipDistLogRolloff;

    private Playlist<AudioClip> playlist;
    private AudioSource source;
    SoundEffect effect;

    void Start() {
        // A playlist is made only for two or more clips; a single clip is read from index 0 at
        // play time instead.
        if (soundSelection != null && soundSelection.Length > 1) {
            playlist = new Playlist<AudioClip>(soundSelection);
        }

        source = gameObject.AddComponent<AudioSource>();
        effect = gameObject.AddComponent<SoundEffect>();
    }

    public void SetLogRollOff(bool value) {
        if (value == logRollOff) {
            return;
        }

        logRollOff = value;
        // Switching rolloff resets maxClipDistance to 250 for log or 20 for linear, which
        // overwrites any custom distance. Passing the current value keeps the distance as it is.
        maxClipDistance = logRollOff ? defaultMaxClipDistLogRolloff : defaultMaxClipDistLinRolloff;
    }

    void WaypointFollowerArrived(WaypointFollowerArrival parameters) {
        if (soundSelection == null || soundSelection.Length == 0) {
            return;
        }

        effect.SetLocalVolume(Random.Range(minVolume, maxVolume), source);
        source.pitch = Random.Range(minPitch, maxPitch);
        source.rolloffMode = logRollOff ? AudioRolloffMode.Logarithmic : AudioRolloffMode.Linear;
        source.maxDistance = maxClipDistance;

        source.clip = soundSelection.Length > 1 ? playlist.Next() : soundSelection[0];
        source.Play();
    }
}
