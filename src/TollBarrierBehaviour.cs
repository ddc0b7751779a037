/*
 * Opens a toll barrier when the player enters its trigger and closes it when the player leaves.
 * Update compares player presence with the last requested clip and starts PlayAnim when they
 * differ. PlayAnim plays the animation and sound, keeps the blocker collider on during playback,
 * and leaves it on afterwards only after closing.
 */
using UnityEngine;
using System.Collections;
using Lornevel;

public class TollBarrierBehaviour : MonoBehaviour
{
    private static readonly string OpenAnim = "Open";
    private static readonly string CloseAnim = "Close";
    public enum TollBarrierStates
    {
        Playing,
        Closed,
        Open
    }
    
    public Animation barrierAnim;
    public BoxCollider blocker;
    [HideInInspector] public TollBarrierStates currentTollBarrierState;

    public AudioClip openClip;
    public AudioClip closeClip;
    [Range(0, 1)] public float openVolume = .5f;
    [Range(0, 1)] public float closeVolume = .5f;

    AudioSource source;
    SoundEffect effect;

    bool playerIsNear;
    string currentClip;
	
	void Start () 
    {
        currentTollBarrierState = TollBarrierStates.Closed;
        source = gameObject.AddComponent<AudioSource>();
        source.spatialBlend = 1;
        effect = gameObject.AddComponent<SoundEffect>();
	}

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != MonoSingleton<GameController>.Instance.Player.gameObject)
            return;

		playerIsNear = true;
    }


    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject != MonoSingleton<GameController>.Instance.Player.gameObject)
            return;

        playerIsNear = false;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // A null currentClip counts as closed, so nothing starts until the player arrives. A
        // request made while Playing exits at once, so Update retries every frame until the
        // running clip ends; if the player leaves mid-open, Close starts right after Open
        // finishes.
        if (playerIsNear == (currentClip == OpenAnim))
            return;

        StartCoroutine(PlayAnim(playerIsNear ? OpenAnim : CloseAnim));
	}

    IEnumerator PlayAnim(string clip)
    {
        if (currentTollBarrierState == TollBarrierStates.Playing)
            yield break;

        blocker.enabled = true;
        currentClip = clip;
        
        if (barrierAnim == null)
            yield break;

        barrierAnim.Play(currentClip);
        source.clip = currentClip == OpenAnim ? openClip : closeClip;

        float volume = currentClip == OpenAnim ? openVolume : closeVolume;
        effect.SetLocalVolume(volume, source);

        source.Play();

        // Set before the first yield, which runs in the same frame StartCoroutine is called, so
        // the next PlayAnim call sees Playing.
        currentTollBarrierState = TollBarrierStates.Playing;

        yield return new WaitForSeconds(barrierAnim[currentClip].length);

        currentTollBarrierState = currentClip == OpenAnim ? TollBarrierStates.Open : TollBarrierStates.Closed;
        blocker.enabled = currentClip == CloseAnim;
    }
}
