/*
 * Base behaviour for UI panels that fades its CanvasGroup and plays its own sound. Awake registers
 * the panel with SoundEffectsManager, adds a private AudioSource and caches the CanvasGroup;
 * OnDestroy unregisters it. FadeIn and FadeOut start iTween value tweens that call FadeUpdate by
 * name to set the alpha. Clips are loaded before they play, and lists of named clips play one
 * after another. Playback volume is this panel's own multiplier times the global voice or
 * sound-effect volume, chosen by the kind of clip started last. Closing runs the exit callback,
 * then asks UIController to destroy the panel or only remove it.
 */
namespace Lornevel.UI
{
	using UnityEngine;
	using System;
	using Lornevel;
	using Lornevel.Story;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// The attribute puts a CanvasGroup on the object, so the lookup in Awake finds one.
	/// </summary>
	[RequireComponent(typeof(CanvasGroup))]
	public class UGUIBasePanelController : MonoBehaviour, IPanelController, ISoundEffect
	{
		public int depth;
		public bool createAsFirstChildOfCanvas;
		protected CanvasRenderer canvasRenderer;
		protected CanvasGroup canvasGroup;

		// IPanelController
		private Action<global::IPanelController> callbackOnExit;
		public bool CreateAsFirstChildOfCanvas { get { return createAsFirstChildOfCanvas; } }
		public Action<global::IPanelController> CallbackOnExit { get { return callbackOnExit; } set { callbackOnExit = value; } }
		/// <summary>
		/// Subclasses override these defaults. The base panel is not an overlay, is kept rather
		/// than destroyed on close, and can be closed with Esc.
		/// </summary>
		public virtual bool IsOverlay { get { return false; } }
		public virtual bool DestroyOnClose { get { return false; } }
		public virtual bool BlockBackgroundMouseClicks { get { return false; } }
		public virtual bool BlurBackground { get { return false; } }
		public virtual bool CanBeClosedWithEsc { get { return true; } }

		// IPanelController
		protected GameObject Panel { get { return gameObject; } }

		// SFX
		private AudioSource audioSource;
		/// <summary>
		/// Set by each clip that starts. It picks which global volume SyncWithGameVolume multiplies
		/// by.
		/// </summary>
		private bool isPlayingVoice;
		/// <summary>
		/// Per-panel factor applied on top of the global voice or sound-effect volume.
		/// </summary>
		protected float audioSourceVolume = 1.0f;

		/// <summary>
		/// Awake panel.
		/// </summary>
		protected virtual void Awake()
		{
			SoundEffectsManager.Instance.RegisterSoundEffect(this);

			// Every play path reads this source, so it is created before anything can play.
			InitializeAudioSource();

			canvasRenderer = GetComponent<CanvasRenderer>();
			canvasGroup = GetComponent<CanvasGroup>();
		}

		protected virtual void OnDestroy()
		{
			if (SoundEffectsManager.Instance != null)
			{
				SoundEffectsManager.Instance.UnregisterSoundEffect(this);
			}
		}

		public void UpdateScreenSize()
		{
			OnScreenSizeChanged();
		}

		public virtual void OnScreenSizeChanged()
		{
		}

		public virtual void OnExitClicked()
		{
			// Call back delegate
			if (callbackOnExit != null)
			{
				// The callback runs before the panel is destroyed or removed.
				callbackOnExit(this);
			}

			if (this.DestroyOnClose == true)
			{
				// UIController is given the panel's GameObject name, not the object itself.
				UIController.Instance.DestroyPanel(gameObject.name);
			}
			else
			{
				// Show back the previous panel
				UIController.Instance.RemovePanel(this.gameObject);
			}
		}

		/// <summary>
		/// Fade update.
		/// </summary>
		/// <param name="value">Value.</param>
		public virtual void FadeUpdate(float value)
		{
			// Without a cached CanvasGroup, a fade tick does nothing.
			if (this.canvasGroup == null)
			{
				return;
			}
			canvasGroup.alpha = value;
		}

		protected void FadeIn(float time)
		{
			// iTween tweens from 0 to 1 over the given seconds and passes each step to FadeUpdate
			// on this GameObject.
			Hashtable hash = iTween.Hash("from", 0.0f, "to", 1.0f, "time", time, "onupdate", "FadeUpdate");
			iTween.ValueTo(gameObject, hash);
		}

		protected void FadeOut(float time)
		{
			Hashtable hash = iTween.Hash("from", 1.0f, "to", 0.0f, "time", time, "onupdate", "FadeUpdate");
			iTween.ValueTo(gameObject, hash);
		}

		public void GetAudioSpectrumData(float[] samples)
		{
			// Fills the caller's array with channel 0's spectrum using a rectangular window. Unity
			// expects a power-of-two length between 64 and 8192.
			audioSource.GetSpectrumData(samples, 0, FFTWindow.Rectangular);
		}

		private void InitializeAudioSource()
		{
			audioSource = gameObject.AddComponent<AudioSource>();
			// Nothing plays until a clip is assigned and Play is called.
			audioSource.playOnAwake = false;
			audioSource.enabled = true;
			audioSource.loop = false;
		}

		/// <summary>
		/// Play the specified audios.
		/// </summary>
		/// <param name="audioNames">Audio names.</param>
		/// <param name="voice">If set to <c>true</c> voice.</param>
		public void PlayAudios(List<string> audioNames, bool voice)
		{
			this.StartCoroutine(DoPlayAudios(audioNames, voice));
		}

		private IEnumerator DoPlayAudios(List<string> audioNames, bool voice)
		{
			int played = 0;
			// Names play in list order. Each clip is loaded and started, then the source is polled
			// every frame until it stops, so clips run back to back. A name with no clip is
			// skipped.
			while (played < audioNames.Count)
			{
				AudioClip clip = TimelockManager.Instance.GetTimelockAudio(audioNames[played]);
				if (this.audioSource != null && clip != null)
				{
					yield return this.StartCoroutine(DoPlayAudio(clip, voice));
				}
				while (audioSource.isPlaying)
				{
					yield return null;
				}
				played++;
			}
		}

		/// <summary>
		/// Play the specified audio.
		/// </summary>
		/// <param name="clip">Clip.</param>
		/// <param name="voice">If set to <c>true</c> voice.</param>
		public void PlayAudio(AudioClip clip, bool voice)
		{
			if (this.audioSource == null || clip == null)
			{
				return;
			}

			this.StartCoroutine(DoPlayAudio(clip, voice));
		}

		private IEnumerator DoPlayAudio(AudioClip clip, bool voice)
		{
			// Keeps requesting the audio data until it has loaded or failed. A failed clip never
			// plays.
			while (clip.loadState != AudioDataLoadState.Loaded && clip.loadState != AudioDataLoadState.Failed)
			{
				yield return clip.LoadAudioData();
			}
			if (clip.loadState == AudioDataLoadState.Loaded)
			{
				isPlayingVoice = voice;
				// The volume is set before Play so the clip starts at the level for its kind.
				SyncWithGameVolume();
				// Stopping first lets a new clip replace whatever was playing.
				audioSource.Stop();
				audioSource.clip = clip;
				audioSource.Play();
			}
		}

		/// <summary>
		/// Stops the audio.
		/// </summary>
		public void StopAudio()
		{
			if (this.audioSource != null)
			{
				this.audioSource.Stop();
			}
		}

		public void SyncWithGameVolume()
		{
			if (audioSource == null)
			{
				return;
			}
			// For example, with a factor of 0.5 and a voice volume of 0.8, a voice clip plays at
			// 0.4.
			audioSource.volume = audioSourceVolume * (isPlayingVoice ? GameController.Instance.VoicesVolume : SoundEffectsManager.Instance.Volume);
		}
	}
}
