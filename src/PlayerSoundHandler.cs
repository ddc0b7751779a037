using Lornevel;
using UnityEngine;

/// <summary>
/// Plays the player's sound cues (animation events such as FootDown, and game cues such as
/// "pickup" and "teleport") with the shared sound of that name, at the effects volume.
/// </summary>
public class PlayerSoundHandler : MonoBehaviour
{
    private AudioSource source;
    private SoundEffect effect;

    private void Awake()
    {
        source = gameObject.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.spatialBlend = 1.0f;
        effect = GetComponent<SoundEffect>();
        if (effect == null)
        {
            effect = gameObject.AddComponent<SoundEffect>();
        }
        effect.AddSource(source);
    }

    public void OnSoundCue(string id)
    {
        if (string.IsNullOrEmpty(id) || GameController.Story == null || GameController.Story.SoundBundleMan == null)
        {
            return;
        }
        // Shared sounds are named with a capital first letter ("pickup" plays "Pickup").
        string soundName = char.ToUpperInvariant(id[0]) + id.Substring(1);
        AudioClip clip = GameController.Story.SoundBundleMan.GetSound(soundName);
        if (clip != null)
        {
            source.PlayOneShot(clip);
        }
    }
}
