/*
 * Speech balloon hung over an actor. Open, run as a coroutine with a BalloonParams, finds the
 * anchor and camera, picks upper or lower and left or right content, can play the oneliner audio,
 * then shows the balloon for ShowTime and destroys it. A static dictionary keyed by actor keeps at
 * most one balloon per actor; Open registers it, and WaitAndDestroy or RemoveBalloons unregisters
 * it. While it is open, LateUpdate keeps it on the anchor, facing the camera, and hides it when
 * the GUI shows.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.Serialization;

[RequireComponent(typeof(AudioSource))]
public class UGUIBalloonController : MonoBehaviour 
{
    private static readonly float TimeOutDelay = 0.5f;
    private static readonly float animateInTime = 0.5f;
    private static readonly float animateOutTime = 0.3f;

    /// <summary>
    /// Shared across all instances. A key stays until the balloon finishes or RemoveBalloons runs,
    /// and while it is there, new balloons for that actor are refused.
    /// </summary>
    private static readonly Dictionary<GameObject, UGUIBalloonController> activeControllers = new Dictionary<GameObject, UGUIBalloonController>();
    private static readonly float balloonTopLimit = 0.95f;
    
    public UGUIBalloonContent leftContent;
    public UGUIBalloonContent rightContent;
    public UGUIBalloonContent lowerLeftContent;
    public UGUIBalloonContent lowerRightContent;

    private BalloonParams parameters;
    private Transform anchor;
    private Camera targetCamera;
    private bool isAttachedToPlayer;

    /// <summary>
    /// Checks to see if a balloon is active for the given game object
    /// </summary>
    /// <param name="gameObject">The game object to check for an active balloon</param>
    /// <returns>true if found, false if not</returns>
    public static bool HasBalloon(GameObject gameObject)
    {
        return activeControllers.ContainsKey(gameObject);
    }

    /// <summary>
    /// Removes and destroys any active balloons on the game object
    /// </summary>
    /// <param name="gameObject">The game object to remove and destroy the balloon from</param>
    public static void RemoveBalloons(GameObject gameObject)
    {
        // Hide only clears the visuals and the audio; the instance itself is still destroyed by
        // its own WaitAndDestroy.
        if (HasBalloon(gameObject))
        {
            UGUIBalloonController controller = activeControllers[gameObject];
            controller.Hide();

            activeControllers.Remove(gameObject);
        }
    }

    #region Initialization and branding

    /// <summary>
    /// All four contents start hidden; ActivateLeftOrRight later turns exactly one on.
    /// </summary>
    void Awake()
    {
        leftContent.gameObject.SetActive(false);
        rightContent.gameObject.SetActive(false);
        lowerLeftContent.gameObject.SetActive(false);
        lowerRightContent.gameObject.SetActive(false);
    }

    public IEnumerator Open(object param)
    {
        parameters = param as BalloonParams;

        // A second balloon for an actor that already has one is discarded, so the first one keeps
        // playing.
        if (HasBalloon(parameters.ActorInstance))
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            yield break;
        }

        activeControllers.Add(parameters.ActorInstance, this);

        if (!string.IsNullOrEmpty(parameters.AnchorName))
        {
            // A named anchor is searched for in the whole hierarchy below the actor; with no name,
            // the balloon sits at the actor's root transform.
            anchor = parameters.ActorInstance.transform.FindChildRecursively(parameters.AnchorName);
        }
        else
        {
            anchor = parameters.ActorInstance.transform;
        }

        SetTargetCamera();

        // Balloons on any object under the player's root always use the left-side content.
        isAttachedToPlayer = GameController.Instance.HasPlayer && anchor.root == GameController.Instance.Player.transform;

        transform.SetLayerWithChildren("TextBalloon");
            
        float parentScale = 1.0f;

        leftContent.transform.localScale = leftContent.transform.localScale * parentScale;
        rightContent.transform.localScale = rightContent.transform.localScale * parentScale;
        lowerLeftContent.transform.localScale = lowerLeftContent.transform.localScale * parentScale;
        lowerRightContent.transform.localScale = lowerRightContent.transform.localScale * parentScale;

        // Probes a point one unit above the anchor and divides by the camera's pixel size to get
        // screen fractions from 0 to 1. If that point is above 95% of the height, e.g. y = 0.97,
        // the lower contents are used.
        Vector3 topWorldPos = anchor.position + Vector3.up * parentScale;
        Vector3 topScreenPos = targetCamera.WorldToScreenPoint(topWorldPos);

        topScreenPos.x /= targetCamera.pixelWidth;
        topScreenPos.y /= targetCamera.pixelHeight;

        if (topScreenPos.y > balloonTopLimit)
        {
            parameters.UseLowerBalloons = true;
        }

        // Every content gets the text now; only the one activated later becomes visible.
        leftContent.SetText(parameters.OnelinerId);
        rightContent.SetText(parameters.OnelinerId);
        lowerLeftContent.SetText(parameters.OnelinerId);
        lowerRightContent.SetText(parameters.OnelinerId);

        if (parameters.PlayAudio)
        {
            // Wait for the sound file to be loaded
            while (!GameController.Story.SoundBundleMan.AreCurrentSceneOnelinersLoaded)
            {
                yield return null;
            }

            AudioClip loadedSound = GameController.Story.SoundBundleMan.GetOneliner(parameters.OnelinerId);

            if (loadedSound != null)
            {
                // Try to load audio data in the oneliner audioclip
                bool isLoaded = false;

                // Stops on load success or failure; LoadAudioData is retried until it returns true,
                // yielding a frame each try.
                while ((loadedSound.loadState != AudioDataLoadState.Loaded) &&
                       (loadedSound.loadState != AudioDataLoadState.Failed))
                {
                    if (!isLoaded)
                    {
                        isLoaded = loadedSound.LoadAudioData();
                    }
                    yield return null;
                }

                if (loadedSound.loadState == AudioDataLoadState.Loaded)
                {
                    AudioSource audioSource = GetComponent<AudioSource>();

                    audioSource.Stop();
                    audioSource.clip = loadedSound;

                    audioSource.volume = GameController.Instance.VoicesVolume;
                    audioSource.Play();
                }

                // ShowTime follows the clip length even when loading failed. With a 3.2 s clip it
                // becomes 3.7 s, or 3.2 s when NoDelayAfterAudio is set.
                parameters.ShowTime = loadedSound.length + (parameters.NoDelayAfterAudio ? 0 : TimeOutDelay);
            }
        }

        yield return null;

        ActivateLeftOrRight();

        yield return StartCoroutine(WaitAndDestroy());
    }

    void SetTargetCamera()
    {
        Camera uiCamera = null;

        if (UIController.Instance.IsImageOverlayEnabled)
        {
            uiCamera = UIController.Instance.uiCamera.GetComponent<Camera>();
        }

        else
        {
            uiCamera = Camera.main;
        }

        // An explicit LookatCamera wins; otherwise the UI camera is used when the image overlay is
        // on, else Camera.main.
        targetCamera = parameters.LookatCamera == null ? uiCamera : parameters.LookatCamera;

        if (targetCamera == null)
        {
            Debug.LogError("No UGUIBalloonController could not find a camera! This should not happen.");
        }
    }

    #endregion

    #region Present and clear

    /// <summary>
    /// AnimateOut takes animateOutTime, so waiting that long lets the shrink finish before the
    /// dictionary entry is dropped and the object is destroyed.
    /// </summary>
    IEnumerator WaitAndDestroy()
    {
        AnimateIn();

        yield return new WaitForSeconds(parameters.ShowTime);

        AnimateOut();

        yield return new WaitForSeconds(animateOutTime);

        activeControllers.Remove(parameters.ActorInstance);
        Destroy(gameObject);
    }
    #endregion

    #region Helpers

    void LateUpdate()
    {
        if (parameters != null)
        {
            if (targetCamera != null)
            {
                // Re-placed every frame so the balloon follows a moving anchor. Looking along the
                // camera's forward keeps it parallel to the view rather than turned toward the
                // camera position.
                transform.position = anchor.position;
                transform.LookAt(transform.position + targetCamera.transform.forward);
            }
            
            // Force keeps the balloon showing over an open GUI; otherwise it is hidden but still
            // timed out by WaitAndDestroy.
            if (!parameters.Force && UIController.Instance.GUIIsShowing)
            {
                Hide();
            }
        }
    }

    void ActivateLeftOrRight()
    {
        // An anchor right of centre (viewport x > 0.5), or any player-attached anchor, selects a
        // left-side content; otherwise a right-side one is used, each in its upper or lower
        // variant.
        if (targetCamera.WorldToViewportPoint(anchor.position).x > 0.5f ||  isAttachedToPlayer)
        {
            if (parameters.UseLowerBalloons)
            {
                lowerLeftContent.gameObject.SetActive(true);
                lowerRightContent.gameObject.SetActive(false);
            }
            else
            {
                leftContent.gameObject.SetActive(true);
                rightContent.gameObject.SetActive(false);
            }
        }
        else
        {
            if (parameters.UseLowerBalloons)
            {
                lowerLeftContent.gameObject.SetActive(false);
                lowerRightContent.gameObject.SetActive(true);
            }
            else
            {
                leftContent.gameObject.SetActive(false);
                rightContent.gameObject.SetActive(true);
            }
        }
    }

    #endregion

    #region Animations

    /// <summary>
    /// Grows the x scale from 1% of its current value, with a bounce, over animateInTime.
    /// </summary>
    protected virtual void AnimateIn()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash(
            iTweenX.x, transform.localScale.x * 0.01f,
            iTweenX.time, animateInTime,
            iTweenX.easeType, iTween.EaseType.easeOutBounce));
    }

    protected virtual void AnimateOut()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(
            iTweenX.x, transform.localScale.x * 0.01f,
            iTweenX.time, animateOutTime,
            iTweenX.easeType, iTween.EaseType.easeInBounce));
    }
    #endregion

    public void Hide()
    {
        leftContent.gameObject.SetActive(false);
        rightContent.gameObject.SetActive(false);
        lowerLeftContent.gameObject.SetActive(false);
        lowerRightContent.gameObject.SetActive(false);

        GetComponent<AudioSource>().enabled = false;
    }
}
