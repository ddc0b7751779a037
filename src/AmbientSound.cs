/*
 * Sets up a fully 3D AudioSource on the same object, and sets its volume to a stored base volume
 * scaled by a master value and the sound-effects volume.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AmbientSound : MonoBehaviour {
	private AudioSource source;
	private float volume;

	private void Awake() {
		source = GetComponent<AudioSource>();
	}

	public void Setup(float newvolume,float pitch,AudioRolloffMode rolloff,float maxDistance,float spread,AudioClip clip) {
		this.volume = newvolume;
		this.source.pitch = pitch;
		this.source.rolloffMode = rolloff;
		this.source.maxDistance = maxDistance;
		this.source.clip = clip;
		this.source.spatialBlend = 1f;
		this.source.spread = spread;
	}

	public void Play() {
		source.Play();
	}
	public void UpdateMasterVolume(float master) {
		// Setup must run first, or the base stays 0 and the result is silent; for example, base
		// 0.5, master 0.8 and effects 1 give 0.4.
		source.volume = volume * master * GameController.Instance.SoundEffectsMan.Volume;
	}
}
