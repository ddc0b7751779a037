/*
 * Holds the elevator's two flags: whether a ride is in progress and whether it is at the lower
 * position. Other code flips them through the setters. Also plays the move sound on a 3D
 * AudioSource created in Start.
 */
using UnityEngine;
using Lornevel;

/// <summary>
/// Keeps track of the elevator state and plays its sound
/// </summary>
public class ElevatorBehaviour : MonoBehaviour
{
    public bool isElevatorActive;
    public bool isElevatorDown = true;

    [Range(0, 1)]
    public float moveVolume = 1;

    public AudioClip moveSound;
    private AudioSource source;
    private SoundEffect effect;
    
    private void Start()
    {
        //audio
        source = gameObject.AddComponent<AudioSource>();
        source.spatialBlend = 1;
        effect = gameObject.AddComponent<SoundEffect>();
    }

    public void SetElevatorActive(bool active)
    {
        isElevatorActive = active;
    }

    public void SwitchElevatorLocation()
    {
        isElevatorDown = !isElevatorDown;
    }
    
    public void PlayAudio()
    {
        //audio
        effect.SetLocalVolume(moveVolume, source);
        // PlayAudio relies on Start having run, since source and effect are created there.
        source.clip = moveSound;

        source.Play();
    }
}
