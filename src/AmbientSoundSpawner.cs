/*
 * Plays randomly chosen clips from soundSelection at random points around the object after random
 * delays, reusing pooled child objects that carry an AudioSource and an AmbientSound. Awake builds
 * the pool template, Start shuffles a playlist of indices and starts AudioLoop, and OnEnable
 * registers with SoundEffectsManager and restarts the loop after reactivation. Each pass waits,
 * takes the next playlist index, reshuffling once all have been used, then spawns a pooled object
 * at an offset, plays it and schedules its recycling after the clip length. masterVolume is shared
 * by the loop, the fade methods and SyncWithGameVolume, and is pushed into the pooled sounds
 * whenever it changes.
 */
using Pathfinding;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using Lornevel;

public class AmbientSoundSpawner : MonoBehaviour, ISoundEffect
{
    public static readonly float delayLimit = 120;
    public static readonly float distanceLimit = 50;
    public static readonly float pitchLimit = 3;
    /// <summary>
    /// Defaults that SetLogRollOff switches maxClipDistance between: 250 for logarithmic rolloff,
    /// 20 for linear.
    /// </summary>
    public static readonly float defaultMaxClipDistLogRolloff = 250;
    public static readonly float defaultMaxClipDistLinRolloff = 20;
    
    public AudioClip[] soundSelection;
    public float minDelay;
    public float maxDelay = 30;

    public bool onlyHorizontal;
    public float minVolume;
    public float maxVolume = 1;

    public bool logRollOff;
    public float minDistance;
    public float maxDistance = distanceLimit;
    public float minPitch = 1;
    public float maxPitch = 1;
    public float spread;
    public float maxClipDistance = defaultMaxClipDistLogRolloff;

    private float masterVolume = 1;

    /// <summary>
    /// Shuffled permutation of indices into soundSelection, with index as the next position to
    /// play; it stays null until Start runs, which OnEnable uses to decide whether to restart the
    /// loop.
    /// </summary>
    private int[] playlist;
    private int index;
    private Vector3 randomPosition;
    private GameObject pool;
    private Coroutine audioLoop;

    private void Awake()
    {
        // Template for the pool; each spawned instance carries the AudioSource and AmbientSound
        // that AudioLoop and the volume methods fetch with GetComponent.
        pool = new GameObject("AmbientSound");
        pool.transform.SetParent(transform);
        pool.AddComponent<AudioSource>();
        pool.AddComponent<AmbientSound>();
        pool.CreatePool();
    }

    private void Start()
    {
        // Sorting by a random key gives a random order of 0 to Length-1; for example, three clips
        // could yield [2, 0, 1].
        playlist = Enumerable.Range(0, soundSelection.Length).OrderBy(i => Random.value).ToArray();
        audioLoop = StartCoroutine(AudioLoop());
    }

    private void OnEnable()
    {
        MonoSingleton<SoundEffectsManager>.Instance.RegisterSoundEffect(this);
        // Start has already run when playlist is set; the loop is started again after reactivation.
        if (playlist != null)
        {
            if (audioLoop != null)
            {
                StopCoroutine(audioLoop);
            }
            audioLoop = StartCoroutine(AudioLoop());
        }
    }

    private void OnDisable()
    {
        if (MonoSingleton<SoundEffectsManager>.Instance != null)
        {
            MonoSingleton<SoundEffectsManager>.Instance.UnregisterSoundEffect(this);
        }
    }
    
    private IEnumerator AudioLoop()
    {
        while (true)
        {
            // No sound is spawned while the component or its object is inactive.
            while (!enabled || !gameObject.activeInHierarchy)
            {
                yield return null;
            }
            // Float Random.Range includes both ends, so minDelay 0 and maxDelay 30 wait anywhere
            // from 0 to 30 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(minDelay, maxDelay));
            
            // Once every clip has been taken, a fresh shuffle starts the next round, so no clip
            // repeats within a round.
            if (index >= soundSelection.Length)
            {
                playlist = Enumerable.Range(0, soundSelection.Length).OrderBy(i => Random.value).ToArray();
                index = 0;
            }

            // Each axis gets a value in [-0.5, 0.5]; onlyHorizontal keeps y at 0 so the sound
            // stays level with the spawner.
            randomPosition.x = -0.5f + UnityEngine.Random.value;
            randomPosition.y = onlyHorizontal ? 0 : (-0.5f + UnityEngine.Random.value);
            randomPosition.z = -0.5f + UnityEngine.Random.value;

            // Normalizing keeps only the direction, and the random length sets the distance; for
            // example, (0.3, 0, 0.4) becomes (0.6, 0, 0.8), and a distance of 10 gives (6, 0, 8).
            randomPosition = randomPosition.normalized * UnityEngine.Random.Range(minDistance, maxDistance);
            
            // index advances before the null check, so a missing entry is skipped rather than
            // retried.
            AudioClip clip = soundSelection[playlist[index++]];
            if (clip == null)
            {
                Debug.LogError(string.Format("AmbientSoundSpawner sound selection with name {0} has an unassigned sound in scene {1}", gameObject.name, SceneManager.GetActiveScene().name));
                continue;
            }
            GameObject go = pool.Spawn(transform, randomPosition);
            AmbientSound sound = go.GetComponent<AmbientSound>();
            sound.Setup(UnityEngine.Random.Range(minVolume, maxVolume) * masterVolume, UnityEngine.Random.Range(minPitch, maxPitch),
                    logRollOff ? AudioRolloffMode.Logarithmic : AudioRolloffMode.Linear,
                    maxClipDistance,
                    spread,
                    clip);
            sound.UpdateMasterVolume(masterVolume);
            sound.Play();

            // Each played sound gets its own recycle coroutine, so several sounds can overlap.
            StartCoroutine(DoRecycle(go, clip.length));
        }
    }

    private static IEnumerator DoRecycle(GameObject go, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        go.Recycle();
    }

    public void SetLogRollOff(bool value)
    {
        // Only a real change resets maxClipDistance to the new mode's default, so a custom value
        // survives repeated calls with the same setting.
        if (value == logRollOff)
        {
            return;
        }
        logRollOff = value;
        maxClipDistance = logRollOff ? defaultMaxClipDistLogRolloff : defaultMaxClipDistLinRolloff;
    }

    public void SyncWithGameVolume()
    {
        foreach (GameObject go in pool.GetPooled())
        {
            go.GetComponent<AmbientSound>().UpdateMasterVolume(masterVolume);
        }
    }

    #region Fading
    /// <summary>
    /// iTween calls this each frame with the tweened value; it is stored for future spawns and
    /// applied to every pooled sound.
    /// </summary>
    private void FadeUpdate(float value)
    {
        masterVolume = value;
        foreach (GameObject go in pool.GetPooled())
        {
            go.GetComponent<AmbientSound>().UpdateMasterVolume(value);
        }
    }

    public void FadeIn()
    {
        // Tweens from 0 to 1 over half a second, and iTween calls FadeUpdate by name through
        // onupdate.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "onupdate", "FadeUpdate", "time", 0.5f));
    }

    public void FadeOut()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "onupdate", "FadeUpdate", "time", 0.5f));
    }
    #endregion
}
