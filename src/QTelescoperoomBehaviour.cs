/*
 * A clickable telescope room. Outside planetapie mode, a click opens the room: the telescope
 * animation plays forward and the walls follow before it ends. The next click closes it by playing
 * both animations in reverse from their last frame. Clicks are ignored while either animation
 * plays. SetOnPlanetapieMode opens the room if needed. After that, clicks show an outdoor camera
 * in place of the player camera, with an exit-only HUD whose handler switches back.
 */
using UnityEngine;
using System.Collections;


public class QTelescoperoomBehaviour : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler {

    public GameObject goTelescope;
    public AnimationClip animTele;

    public GameObject goWalls;
    public AnimationClip animWalls;

    public GameObject infraredLens;

    public AudioClip openSound;
    public AudioClip closeSound;
    /// <summary>
    /// Set when opening begins, and cleared only after the walls finish closing.
    /// </summary>
    bool _open;

    bool _planetapieMode;
    bool _showingPlanetapie;

    public GameObject outdoorCameraPlanetapie;

    Camera _playerCam;

	// Use this for initialization
	void Start () {
        gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<SoundEffect>();
        // Loop off so the open and close sounds play once.
        GetComponent<AudioSource>().loop = false;
        _playerCam = Lornevel.MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<Camera>();
    }

    public void SetOnPlanetapieMode(bool silent)
    {
        infraredLens.SetActive(true);

        // Opens only when closed, so switching modes on an open telescope does not replay the
        // sequence.
        if (!_open) {
            Open(silent);
        }
        _planetapieMode = true;
        gameObject.AddComponent<ActorHighlight>();
    }

    void OnClick()
    {
        // In this mode a click never closes the telescope. It only shows the view when it is not
        // already showing.
        if (_planetapieMode)
        {
            // Show planetarium
            if (!_showingPlanetapie)
            {
                ShowPlanetapie(true);
            }
        }
        else if (!goWalls.GetComponent<Animation>().isPlaying && !goTelescope.GetComponent<Animation>().isPlaying && enabled)
        {
            if (!_open)
            {
                Open(false);
            }
            else
            {
                Close();
            }
        }
    }

    void Open(bool silent)
    {
        StartCoroutine( StartSequence() );
        if (!silent)
        {
            GetComponent<AudioSource>().clip = openSound;
            GetComponent<AudioSource>().Play();
        }
    }
    void Close()
    {
        StartCoroutine( EndSequence() );
        GetComponent<AudioSource>().clip = closeSound;
        GetComponent<AudioSource>().Play();
    }

    public IEnumerator StartSequence()
    {
        _open = true;
        goTelescope.GetComponent<Animation>().Play(animTele.name);
        goTelescope.GetComponent<Animation>()[animTele.name].speed = 1.0f;


        // The walls start 3 seconds before the telescope's default clip ends, so the two overlap.
        yield return new WaitForSeconds(goTelescope.GetComponent<Animation>().clip.length - 3);

        goWalls.GetComponent<Animation>().Play(animWalls.name);
        goWalls.GetComponent<Animation>()[animWalls.name].speed = 1.0f;
    }

    public IEnumerator EndSequence()
    {
        goTelescope.GetComponent<Animation>().Play(animTele.name);
        // A speed of -1 with time set to the clip's length plays it backwards from its last frame
        // to its first.
        goTelescope.GetComponent<Animation>()[animTele.name].speed = -1.0f;
        goTelescope.GetComponent<Animation>()[animTele.name].time = goTelescope.GetComponent<Animation>().clip.length;

        goWalls.GetComponent<Animation>().Play(animWalls.name);
        goWalls.GetComponent<Animation>()[animWalls.name].speed = -1.0f;
        goWalls.GetComponent<Animation>()[animWalls.name].time = goWalls.GetComponent<Animation>().clip.length;

        yield return new WaitForSeconds(goWalls.GetComponent<Animation>().clip.length);

        _open = false;
    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    void ShowPlanetapie(bool visible)
    {
        // Set HUD exit mode
        if (visible)
        {
            // ExitHandler is handed to the HUD as the callback for its exit control.
            Lornevel.MonoSingleton<UIController>.Instance.SetHudMode(HudMode.ExitOnly, ExitHandler);
        }
        else
        {
            Lornevel.MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
        }

        // Disable input of all clickable things behind the visible screen. Prevents ugly bugs that
        // arise when the player clicks in menus or whatever
        Lornevel.MonoSingleton<UIController>.Instance.BlockAllMouseInput(visible);
        _showingPlanetapie = visible;

        // Disable / enable
        outdoorCameraPlanetapie.SetActive(visible);
        // Only one camera is active at a time: the outdoor one while the view is shown, the
        // player's otherwise.
        _playerCam.enabled = !visible;
    }

    void ExitHandler()
    {
        // Resets _showingPlanetapie, so a later click can show the view again.
        ShowPlanetapie(false);
    }
}
