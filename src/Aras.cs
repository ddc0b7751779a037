/*
 * Plays footstep clips from the sound bundle through the NPCController's audio source, with random
 * volume and pitch per step.
 */
using UnityEngine;

public class Aras : MonoBehaviour
{
    private const string FootDownSound = "FootDown";
    private const string FootUpSound = "FootUp";

    private void FootDown()
    {
        var clip = GameController.Story.SoundBundleMan.GetSound(FootDownSound);
        // Volume falls in 0.2 to 0.4 and pitch in 0.6 to 1.0; e.g. Random.value 0.5 gives 0.3 and
        // 0.8.
        PlayAudio(clip, Random.value * 0.2f + 0.2f, Random.value * 0.4f + 0.6f);
    }

    private void FootUp()
    {
        var clip = GameController.Story.SoundBundleMan.GetSound(FootUpSound);
        PlayAudio(clip, Random.value * 0.2f + 0.2f, Random.value * 0.4f + 0.6f);
    }

    private void PlayAudio(AudioClip clip, float volume, float pitch)
    {
        NPCController npc = gameObject.GetComponent<NPCController>();
        npc.SoundEffect.SetLocalVolume(volume, npc.AudioSource);
        npc.AudioSource.pitch = pitch;
        npc.AudioSource.PlayOneShot(clip);
    }
}
