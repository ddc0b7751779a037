using UnityEngine;

/// <summary>
/// The bubbles and sound of a diving player: the bubble trails of both feet, the breath bubbles
/// at the head and the diving sound loop.
/// </summary>
public class DivingParticleContainer : MonoBehaviour
{
    public ParticleSystem leftFoot;
    public ParticleSystem rightFoot;
    public ParticleSystem breath;
    public AudioSource diveAudioLoop;
    public AudioClip[] breathSounds;

    private void Awake()
    {
        if (diveAudioLoop != null && GetComponent<SoundEffect>() == null)
        {
            gameObject.AddComponent<SoundEffect>();
        }
    }

    /// <summary>
    /// One breath: a puff of bubbles and, when there are breath sounds, one of them.
    /// </summary>
    public void TriggerBreath()
    {
        if (breath != null)
        {
            breath.Play(true);
        }
        if (diveAudioLoop != null && breathSounds != null && breathSounds.Length > 0)
        {
            diveAudioLoop.PlayOneShot(breathSounds[Random.Range(0, breathSounds.Length)]);
        }
    }
}
