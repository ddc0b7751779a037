/*
 * Plays sound effects in response to messenger events. The crash, splash, checkpoint, jump and
 * footstep messages each map to one configured clip. Each one-shot uses an idle pooled
 * AudioSource. If every source is busy, a new one is added to this GameObject, so sounds overlap
 * instead of cutting each other off. Listeners are added in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class RiskyRescueAudio : MonoBehaviour {
	private const float PitchRange = 0.2f;
	private const float VolumeRange = 0.2f;

	public RiskyRescueAudio.Audio step;
	public RiskyRescueAudio.Audio crash;
	public RiskyRescueAudio.Audio jump;
	public RiskyRescueAudio.Audio splash;
	public RiskyRescueAudio.Audio score;

	public AudioSource audioSourceSounds;
	public AudioSource audioSourceBackground;

	private List<AudioSource> _audioSourcesPool = new List<AudioSource>();

	[System.Serializable]
	public class Audio {
		public AudioClip clip;
		public float volumeRange;
		public float volume = 1f;
		public float pitchRange = 0.1f;
	}

	private void Awake() {
		// The background source is scaled once here by the global sound volume; nothing here
		// applies later volume changes to it.
		this.audioSourceBackground.volume *= Lornevel.MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume;

		Lornevel.Messenger.AddListener(RiskyRescueMessages.PlayerCrashed, this.OnPlayerCrashedHandler);
		Lornevel.Messenger.AddListener(RiskyRescueMessages.PlayerDrowned, this.OnPlayerInWaterHandler);
		Lornevel.Messenger.AddListener(RiskyRescueMessages.CheckpointReached, this.OnCheckpointReached);
		Lornevel.Messenger.AddListener(RiskyRescueMessages.PlayerJumps, this.OnPlayerJump);
		Lornevel.Messenger.AddListener(RiskyRescueMessages.PlayerSetsAStep, this.OnPlayerSetsAStep);
	}

	private void OnPlayerCrashedHandler() {
		this.PlayOneShot(this.crash);
	}

	private void OnPlayerInWaterHandler() {
		this.PlayOneShot(this.splash);
	}

	private void OnCheckpointReached() {
		this.PlayOneShot(this.score);
	}

	private void OnPlayerJump() {
		this.PlayOneShot(this.jump);
	}

	private void OnPlayerSetsAStep() {
		this.PlayOneShot(this.step);
	}

	private void OnDestroy() {
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.PlayerCrashed, this.OnPlayerCrashedHandler);
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.PlayerDrowned, this.OnPlayerInWaterHandler);
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.CheckpointReached, this.OnCheckpointReached);
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.PlayerJumps, this.OnPlayerJump);
		Lornevel.Messenger.RemoveListener(RiskyRescueMessages.PlayerSetsAStep, this.OnPlayerSetsAStep);
	}

	private void PlayOneShot(Audio audio) {
		AudioSource audioSource = null;

		foreach(AudioSource source in this._audioSourcesPool) {
			if(source.isPlaying == false) {
				audioSource = source;
				break;
			}
		}

		// A new source copies only spatialBlend from audioSourceSounds; its other settings keep
		// the AudioSource defaults.
		if(audioSource == null) {
			audioSource = gameObject.AddComponent<AudioSource>();
			this._audioSourcesPool.Add(audioSource);
			audioSource.spatialBlend = this.audioSourceSounds.spatialBlend;
		}

		audioSource.clip = audio.clip;
		// With volume 1, volumeRange 0.2 and a global volume of 0.5, the result lies between 0.4
		// and 0.6.
		audioSource.volume = (audio.volume + Random.Range(-audio.volumeRange, audio.volumeRange)) * Lornevel.MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume;
		// With the default pitchRange of 0.1, pitch lies between 0.9 and 1.1.
		audioSource.pitch = 1f + Random.Range(-audio.pitchRange, audio.pitchRange);
		audioSource.Play();
	}
}
