/*
 * Plays sound effects through three AudioSources. Animal and mouse clips share the main source at
 * a random pitch, hand-in clips use the score source at a pitch the caller gives, and praise clips
 * play on the main source at whatever pitch it last had. SyncWithGameVolume copies the global
 * sound effect volume onto all three sources, so it must run again after that volume changes.
 */
using Lornevel;
using UnityEngine;

public class AnimalCatcherSounds : MonoBehaviour, ISoundEffect
{
    public AudioSource AudioSource;

    public AudioSource BackgroundSoud;

    public AudioSource ScoreSoundSource;

    public AudioWithBaseVolume SheepSound;
    public AudioWithBaseVolume PigSound;
    public AudioWithBaseVolume HorseSound;
    public AudioWithBaseVolume CowSound;
    public AudioWithBaseVolume MouseSound;
    public AudioWithBaseVolume HandingInSound;

    public AudioClip PraiseMessageMid;
    public AudioClip PraiseMessageMax;

    /// <summary>
    /// At the default, the pitch is drawn from [0.9, 1.1].
    /// </summary>
    public float pitchDeviation = .1f;

    public void SyncWithGameVolume()
    {
        float volume = GameController.Instance.SoundEffectsMan.Volume;
        AudioSource.volume = volume;
        BackgroundSoud.volume = volume;
        ScoreSoundSource.volume = volume;
    }

    /// <summary>
    /// An animal value with no case plays nothing.
    /// </summary>
    public void PlayAnimalSound(AnimalCatcherAnimalPen.Animal animal)
    {
        switch (animal)
        {
            case AnimalCatcherAnimalPen.Animal.Pig:
                PlayOneShotSoundWithVolulme(PigSound);
                break;
            case AnimalCatcherAnimalPen.Animal.Sheep:
                PlayOneShotSoundWithVolulme(SheepSound);
                break;
            case AnimalCatcherAnimalPen.Animal.Cow:
                PlayOneShotSoundWithVolulme(CowSound);
                break;
            case AnimalCatcherAnimalPen.Animal.Horse:
                PlayOneShotSoundWithVolulme(HorseSound);
                break;
            default:
                break;
        }
    }

    public void PlayHandingInSound(float pitch)
    {
        // This pitch stays on ScoreSoundSource for later plays.
        ScoreSoundSource.pitch = pitch;
        ScoreSoundSource.PlayOneShot(HandingInSound.AudioSound, HandingInSound.AudioVolume);
    }

    public void PlayPraise(bool max)
    {
        // Nothing plays unless both praise clips are assigned.
        if (PraiseMessageMax == null || PraiseMessageMid == null)
        {
            return;
        }

        if (max)
        {
            AudioSource.PlayOneShot(PraiseMessageMax);
        }
        else
        {
            AudioSource.PlayOneShot(PraiseMessageMid);
        }

    }

    public void PlayMouseSound()
    {
        PlayOneShotSoundWithVolulme(MouseSound);
    }

    private void PlayOneShotSoundWithVolulme(AudioWithBaseVolume sound)
    {
        AudioSource.pitch = Random.Range(1f - pitchDeviation, 1f + pitchDeviation);
        AudioSource.PlayOneShot(sound.AudioSound, sound.AudioVolume);
    }

}
