/*
 * Plays a sound effect for game events heard on the Messenger. Awake subscribes seven handlers and
 * OnDestroy removes the same seven, so a new handler needs an entry in both. Most event clips play
 * at a random pitch around 1, while the game-won and game-over clips reset the pitch to 1. Every
 * clip goes through one AudioSource taken from the same object.
 */
using Lornevel;
using UnityEngine;

public class MasterMindAudioController : MonoBehaviour
{
	public AudioClip colorPicked;
	public AudioClip slotFilled;
	public AudioClip completelyCorrect;
	public AudioClip colorCorrect;
	public AudioClip completeFailure;
	public AudioClip gameWon;
	public AudioClip gameOver;
	public float pitchVariance;

	private AudioSource _audioSource;

	private void Awake()
	{
		_audioSource = GetComponent<AudioSource>();
		// The volume is read once here, so later changes on the sound effects manager do not reach
		// this source.
		_audioSource.volume = GameController.Instance.SoundEffectsMan.Volume;

		Messenger.AddListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
		Messenger.AddListener(MasterMindMessages.SlotFilled, OnSlotFilled);
		Messenger.AddListener(MasterMindMessages.CompletelyCorrect, OnCompletelyCorrect);
		Messenger.AddListener(MasterMindMessages.ColorCorrect, OnColorCorrect);
		Messenger.AddListener(MasterMindMessages.CompleteFailure, OnCompleteFailure);
		Messenger.AddListener(MasterMindMessages.GameWon, OnGameWon);
		Messenger.AddListener(MasterMindMessages.GameOver, OnGameOver);
	}

	private void OnColorPicked(MasterMindColor color)
	{
		PlayWithPitchVariance(colorPicked);
	}

	private void OnSlotFilled()
	{
		PlayWithPitchVariance(slotFilled);
	}

	private void OnCompletelyCorrect()
	{
		PlayWithPitchVariance(completelyCorrect);
	}

	private void OnColorCorrect()
	{
		PlayWithPitchVariance(colorCorrect);
	}

	private void OnCompleteFailure()
	{
		// No pitch is set here, so this clip plays at whatever pitch the previous clip left.
		_audioSource.PlayOneShot(completeFailure);
	}

	private void OnGameWon()
	{
		PlayWithDefaultPitch(gameWon);
	}

	private void OnGameOver()
	{
		PlayWithDefaultPitch(gameOver);
	}

	private void PlayWithDefaultPitch(AudioClip clip)
	{
		_audioSource.pitch = 1;
		_audioSource.PlayOneShot(clip);
	}

	private void PlayWithPitchVariance(AudioClip clip)
	{
		// Example: pitchVariance 0.1 gives a pitch between 0.9 and 1.1.
		_audioSource.pitch = UnityEngine.Random.Range(1 - pitchVariance, 1 + pitchVariance);
		_audioSource.PlayOneShot(clip);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
		Messenger.RemoveListener(MasterMindMessages.SlotFilled, OnSlotFilled);
		Messenger.RemoveListener(MasterMindMessages.CompletelyCorrect, OnCompletelyCorrect);
		Messenger.RemoveListener(MasterMindMessages.ColorCorrect, OnColorCorrect);
		Messenger.RemoveListener(MasterMindMessages.CompleteFailure, OnCompleteFailure);
		Messenger.RemoveListener(MasterMindMessages.GameWon, OnGameWon);
		Messenger.RemoveListener(MasterMindMessages.GameOver, OnGameOver);
	}
}
