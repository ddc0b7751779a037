/*
 * Plays an animated camera sequence from this object, taking view and audio from the player and
 * giving them back at the end. StartSequence activates the object and starts a coroutine. One
 * frame later, that coroutine limits the HUD, moves the active audio listener here, zeroes the
 * player camera's attenuation, disables the player camera, blocks mouse input and plays
 * animToPlay. DoEndSequence undoes all of this and makes the player jump down from
 * CondorHeightState; it runs after the clip length or earlier through the HUD exit button.
 * IsPlaying is true between the two.
 */
using System.Collections;

using Lornevel;

using UnityEngine;

public class CondorCameraController : MonoBehaviour {

    #region Editor Fields
    public AnimationClip animToPlay;
    public OnelinerOnClick parrotOneliner;
    public GameObject notifyOnFinished;
    public GameObject onelinerParent;
    public GameObject onelinerAnchor;
    #endregion
    #region Private Fields
    private AudioSource source;
    private AudioListener listener;
    private BasePlayerCamera playerCam;
    private AudioListener playerListener;
    /// <summary>
    /// Saved before attenuation is zeroed, so DoEndSequence can restore it.
    /// </summary>
    private float defaultAttinuation;
    #endregion
    #region Public Properties
    public bool IsPlaying { get; private set; }
    #endregion
    #region Actions
    public void StartSequence() {
        IsPlaying = true;
        gameObject.SetActive(true);

        if (source == null) {
            source = GetComponent<AudioSource>();
        }

        StartCoroutine(DoStartSequence());
    }
    #endregion
    #region Helpers
    private IEnumerator DoStartSequence() {
        yield return null;

        // Before DA4_MoveIcebear is assigned, the HUD is hidden entirely. After that, the HUD
        // keeps only an exit control, wired to ExitHandler, which can end the sequence early.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA4_MoveIcebear)) {
            MonoSingleton<UIController>.Instance.HideHUD();
        } else {
            MonoSingleton<UIController>.Instance.SetHudMode(HudMode.ExitOnly, ExitHandler);
        }

        playerListener = MonoSingleton<GameController>.Instance.Player.GetComponentInChildren<AudioListener>();
        // Only one listener is enabled at a time: the player's is turned off here and this
        // object's is turned on below.
        playerListener.enabled = false;

        listener = this.GetComponent<AudioListener>();
        if (listener == null) {
            listener = gameObject.AddComponent<AudioListener>();
        }
        listener.enabled = true;

        playerCam = MonoSingleton<GameController>.Instance.PlayerCamera;
        defaultAttinuation = playerCam.Attenuation;
        playerCam.Attenuation = 0.0f;

        playerCam.GetComponent<Camera>().enabled = false;

        MonoSingleton<UIController>.Instance.BlockAllMouseInput(true);

        var anim = GetComponent<Animation>();
        anim.clip = animToPlay;
        anim.Play();

        // Waits for the clip's length in seconds before restoring everything.
        yield return new WaitForSeconds(animToPlay.length);

        DoEndSequence();
    }

    private void DoEndSequence() {
        playerCam.Attenuation = defaultAttinuation;

        // Deactivating this object also stops its running coroutines. After an early exit,
        // therefore, the wait above never reaches DoEndSequence a second time.
        gameObject.SetActive(false);

        playerCam.GetComponent<Camera>().enabled = true;
        listener.enabled = false;
        playerListener.enabled = true;

        MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
        MonoSingleton<UIController>.Instance.ShowHUD();
        MonoSingleton<UIController>.Instance.BlockAllMouseInput(false);

        // The player is expected to be in CondorHeightState; otherwise an error is logged and no
        // jump happens.
        CondorHeightState condorState = MonoSingleton<GameController>.Instance.PlayerController.CurrentState as CondorHeightState;
        if (condorState != null) {
            condorState.JumpDown();
        } else {
            Debug.LogError("The player is not in the CondorHeightState");
        }

        IsPlaying = false;
    }

    /// <summary>
    /// Shows the cue string as a oneliner balloon on onelinerParent at onelinerAnchor's name,
    /// passing this object's camera, after clearing the balloons on this object.
    /// </summary>
    private void OnSoundCue(string audioCue) {
        UGUIBalloonController.RemoveBalloons(gameObject);

        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(new BalloonParams(
            onelinerParent, audioCue, onelinerAnchor.name, 1f, GetComponent<Camera>()));
    }

    private void ExitHandler() {
        DoEndSequence();
    }
    #endregion
}
