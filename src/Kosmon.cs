/*
 * Plays footstep and page-turn sounds through the NPCController's audio source, randomizing volume
 * and pitch on each call. Footstep clips are looked up by name in the story's sound bundle.
 */
using UnityEngine;

public class Kosmon : MonoBehaviour
{
    public AudioClip pageTurnSound;

    public void FootUp()
    {
        AudioClip yawAFootUp = GameController.Story.SoundBundleMan.GetSound("FootUp");
        // Volume falls between 0.3 and 1.0 and pitch between 0.6 and 1.0.
        PlayAudio(yawAFootUp, (Random.value * 0.7f) + 0.3f, (Random.value * 0.4f) + 0.6f);
    }

    public void FootDown()
    {
        AudioClip yawAFootDown = GameController.Story.SoundBundleMan.GetSound("FootDown");
        PlayAudio(yawAFootDown, (Random.value * 0.7f) + 0.3f, (Random.value * 0.4f) + 0.6f);
    }

    public void PageTurnK()
    {
        // Volume between 2.0 and 2.5 is passed to SetLocalVolume, with pitch between 0.9 and 1.1.
        PlayAudio(pageTurnSound, (Random.value * 0.5f) + 2f, (Random.value * 0.2f) + 0.9f);
    }

    void PlayAudio(AudioClip sound, float volume, float pitch)
    {
        NPCController controller = gameObject.GetComponent<NPCController>();
        controller.SoundEffect.SetLocalVolume(volume, controller.AudioSource);
        controller.AudioSource.pitch = pitch;
        controller.AudioSource.PlayOneShot(sound);
    }
}
