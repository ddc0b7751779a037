/*
 * Plays the game's sounds in response to its Messenger events. A one-shot clip plays for each
 * placed piece, and the water source plays from the first flow until the game is won or over.
 * Source volumes are scaled once in Awake by the global music and sound-effects volumes.
 */
using UnityEngine;
using Lornevel;

public class LekkendeLeidingAudio : MonoBehaviour
{
    public AudioSource _oneShotSource;
    public AudioSource _musicSource;
    public AudioSource _waterSource;

    public AudioClip piecePlaced;
    public AudioClip gameWon;

    private void Awake()
    {
        SyncVolumes();
        Messenger.AddListener(LekkendeLeidingMessages.PiecePlaced, OnPiecePlaced);
        Messenger.AddListener(LekkendeLeidingMessages.WaterStartedRunning, OnWaterStartedRunnning);
        Messenger.AddListener(LekkendeLeidingMessages.GameWon, OnGameWon);
        Messenger.AddListener(LekkendeLeidingMessages.GameOver, OnGameOver);
    }

    /// <summary>
    /// Multiplies rather than assigns, so each source's inspector volume is scaled by the global
    /// setting. For example, 0.5 times a global 0.8 gives 0.4.
    /// </summary>
    private void SyncVolumes()
    {
        _musicSource.volume *= GameController.Instance.MusicMan.Volume;
        _oneShotSource.volume *= GameController.Instance.SoundEffectsMan.Volume;
        _waterSource.volume *= GameController.Instance.SoundEffectsMan.Volume;
    }

    private void OnPiecePlaced()
    {
        _oneShotSource.PlayOneShot(piecePlaced);
    }

    private void OnWaterStartedRunnning()
    {
        _waterSource.Play();
    }

    private void OnGameWon()
    {
        // The water loop stops before the end clip plays, so only the clip is heard.
        _waterSource.Stop();
        _oneShotSource.PlayOneShot(gameWon);
    }

    private void OnGameOver()
    {
        _waterSource.Stop();
        _oneShotSource.PlayOneShot(gameWon);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(LekkendeLeidingMessages.PiecePlaced, OnPiecePlaced);
        Messenger.RemoveListener(LekkendeLeidingMessages.WaterStartedRunning, OnWaterStartedRunnning);
        Messenger.RemoveListener(LekkendeLeidingMessages.GameWon, OnGameWon);
        Messenger.RemoveListener(LekkendeLeidingMessages.GameOver, OnGameOver);
    }
}
