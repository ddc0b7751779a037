/*
 * Drives this character's Animator triggers for digging with or without a shovel and for returning
 * to idle. It also plays footstep clips from the sound bundle manager through the NPCController's
 * audio source, with randomised volume and pitch.
 */
using UnityEngine;

public class Sp0rn0s : MonoBehaviour {

    private static readonly string DiggingNoShovelTrigger = "DiggingNoShovel";
    private static readonly string DiggingTrigger = "Digging";
    private static readonly string IdleTrigger = "Idle_Neutral";
    private static readonly string FootDownSound = "FootDown";
    private static readonly string FootUpSound = "FootUp";

    public void StartDiggingWithoutShovel()
    {
        GetComponent<Animator>().SetTrigger(DiggingNoShovelTrigger);
    }

    public void StartDiggingWithShovel()
    {
        GetComponent<Animator>().SetTrigger(DiggingTrigger);
    }

    public void StopDigging()
    {
        GetComponent<Animator>().SetTrigger(IdleTrigger);
    }

    void FootDown()
    {
        AudioClip clip = GameController.Story.SoundBundleMan.GetSound(FootDownSound);
        // Random.value lies in 0..1, so volume falls in 0.2..0.4 and pitch in 0.6..1.0; rolls of
        // 0.5 give volume 0.3 and pitch 0.8.
        PlayAudio(clip, Random.value * 0.2f + 0.2f, Random.value * 0.4f + 0.6f);
    }

    void FootUp()
    {
        AudioClip clip = GameController.Story.SoundBundleMan.GetSound(FootUpSound);
        PlayAudio(clip, Random.value * 0.2f + 0.2f, Random.value * 0.4f + 0.6f);
    }

    void QuietFoot()
    {
        AudioClip clip = GameController.Story.SoundBundleMan.GetSound(FootDownSound);
        PlayAudio(clip, Random.value * 0.2f + 0.2f, Random.value * 0.4f + 0.6f);
    }

    private void PlayAudio(AudioClip clip, float volume, float pitch)
    {
        NPCController controller = gameObject.GetComponent<NPCController>();
        controller.SoundEffect.SetLocalVolume(volume, controller.AudioSource);
        // Pitch is set on the shared AudioSource and is not reset, so it stays in effect for any
        // later sound played through that source.
        controller.AudioSource.pitch = pitch;
        controller.AudioSource.PlayOneShot(clip);
    }
}
