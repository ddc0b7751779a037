/*
 * Runs the knight's clock game. The dial and two hands appear once their flags are set in the
 * actor state, and the hands are placed at the saved hour marks. StartClockGame suspends the
 * player, disables the player camera component and enters ZoomingIn. Update then moves the player
 * camera onto clockCam and follows it while Active. The HUD exit calls StopClockGame, which saves
 * the hands' hours, restores the player and eases the field of view back. Each actor state change
 * is saved at once through StateSaveRequest.SaveState.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

[RequireComponent(typeof(ActorInfo))]
public class KnightPendulum : MonoBehaviour
{
    public delegate void ClockGameFinishedHandler();

    public static readonly string HasMinuteProperty = "haseminutehand";
    public static readonly string HasHourProperty = "hashourhand";
    public static readonly string HasDialProperty = "hasdial";
    public static readonly string MinuteProperty = "clockm";
    public static readonly string HourProperty = "clockh";
    static readonly float CameraZoomTime = 2f;

    /// <summary>
    /// Invoked at the end of StopClockGame, after the player is restored. If it is null, it is
    /// skipped.
    /// </summary>
    public ClockGameFinishedHandler ClockGameFinished;

    public Camera clockCam;
    public KnightPendulumDial minuteHand;
    public KnightPendulumDial hourHand;
    public GameObject dial;

    /// <summary>
    /// Fetched on the first ZoomIn, so it is null until a game has started. defaultFOV is recorded
    /// at the same moment.
    /// </summary>
    Camera playerCam;
    Actor actor;
    /// <summary>
    /// Keeps the actor's highlight so StopClockGame can restore it after StartClockGame turns it
    /// off.
    /// </summary>
    bool wasHighlighted;
    float zoomElapsedTime;
    float defaultFOV;
    /// <summary>
    /// Starts as Inactive, so Update does nothing until StartClockGame.
    /// </summary>
    ClockGameState clockGameState;


    public void Start()
    {
        actor = GetComponent<ActorInfo>().Actor;
        // The clock camera object stays inactive. Only its transform and field of view are read as
        // the zoom target.
        clockCam.gameObject.SetActive(false);

        // Restores which parts are visible and where the hands point, using the saved actor state.
        CheckClock();
    }

    public void ActivateDial()
    {        
        actor.State.SetBool(HasDialProperty, true);
        // Saved immediately so the unlocked dial persists.
        StateSaveRequest.SaveState(actor.State);

        CheckClock();
    }

    public void ActivateMinuteHand()
    {
        actor.State.SetBool(HasMinuteProperty, true);
        StateSaveRequest.SaveState(actor.State);

        CheckClock();
    }

    public void ActivateHourHand()
    {
        actor.State.SetBool(HasHourProperty, true);
        StateSaveRequest.SaveState(actor.State);

        CheckClock();
    }

    public void CheckClock()
    {
        //Activate or deactive the hands as desired
        minuteHand.gameObject.SetActive(actor.State.GetBool(HasMinuteProperty));
        hourHand.gameObject.SetActive(actor.State.GetBool(HasHourProperty));
        dial.SetActive(actor.State.GetBool(HasDialProperty));

        // The stored hour marks are truncated to ints before SetDial turns them into angles.
        minuteHand.SetDial((int) actor.State.GetNumber(MinuteProperty));
        hourHand.SetDial((int) actor.State.GetNumber(HourProperty));
    }

    public void StartClockGame()
    {
        wasHighlighted = actor.Highlighted;
        actor.Highlighted = false;
        // StopClockGame undoes the collider and StayVeryStill changes made here.
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<Animator>().SetBool("StayVeryStill", true);

        //Make player face the Clock
        var controller = GameController.Instance;
        controller.PlayerController.Suspend();
        // Walking to one unit along the knight's local right places the player beside the clock.
        controller.PlayerController.WalkTo(transform.position + transform.right);
        // Disabling the camera component lets Update position the camera directly.
        controller.PlayerCamera.enabled = false;

        minuteHand.draggable = hourHand.draggable = true;

        zoomElapsedTime = 0;

        // The HUD exit button is the only route to StopClockGame.
        UIController.Instance.SetHudMode(HudMode.ExitOnly, StopClockGame);

        // The state is set last, so ZoomIn starts on the next Update once setup is complete.
        clockGameState = ClockGameState.ZoomingIn;

    }

    void StopClockGame()
    {
        // Resetting the timer lets ZoomOut reuse the same two-second curve.
        zoomElapsedTime = 0;        
        clockGameState = ClockGameState.ZoomingOut;

        GetComponent<CapsuleCollider>().enabled = true;
        GetComponent<Animator>().SetBool("StayVeryStill", false);
        minuteHand.draggable = hourHand.draggable = false;

        //Save our position
        actor.State.SetNumber(HourProperty, hourHand.PointingTo);
        // PointingTo converts each hand's angle back to an hour mark from 1 to 12.
        actor.State.SetNumber(MinuteProperty, minuteHand.PointingTo);

        StateSaveRequest.SaveState(actor.State);

        //Tell the storytime manager, the game has closed
        UIController.Instance.SetHudMode(HudMode.Normal);

        //Reset everything to how it was
        clockCam.gameObject.SetActive(false);

        var controller = GameController.Instance;
        controller.PlayerController.Resume();
        controller.PlayerCamera.enabled = true;
        actor.Highlighted = wasHighlighted;


        //Tell the callback for the storytime manager
        if(ClockGameFinished != null)
        {
            ClockGameFinished();
        }
    }

    void Update()
    {
        // These are separate ifs, so when ZoomIn switches to Active the Active branch runs in the
        // same frame and snaps the camera onto clockCam.
        if (clockGameState == ClockGameState.ZoomingIn)
        {
            ZoomIn();
        }
        if (clockGameState == ClockGameState.Active)
        {
            playerCam.transform.position = clockCam.transform.position;
            playerCam.transform.rotation = clockCam.transform.rotation;
        }
        if (clockGameState == ClockGameState.ZoomingOut)
        {
            ZoomOut();
        }
        
    }

    void ZoomIn()
    {
        if(playerCam == null)
        {
            playerCam = GameController.Instance.PlayerCamera.GetComponent<Camera>();
            defaultFOV = playerCam.fieldOfView;
        }

        // Once CameraZoomTime has passed, the field of view snaps to the clock camera's. From then
        // on the Active branch keeps the position matched.
        if (zoomElapsedTime >= CameraZoomTime)
        {          
            playerCam.fieldOfView = clockCam.fieldOfView;

            clockGameState = ClockGameState.Active;
        }
        else
        {
            // The factor is the squared elapsed fraction, applied to the remaining gap each frame,
            // so the approach speeds up. At 1 s of 2 s the factor is 0.25, so the camera covers a
            // quarter of the remaining distance that frame.
            float factor = zoomElapsedTime/CameraZoomTime;
            factor *= factor;
            playerCam.transform.position = Vector3.Lerp(playerCam.transform.position, clockCam.transform.position, factor);
            playerCam.transform.rotation = Quaternion.Lerp(playerCam.transform.rotation, clockCam.transform.rotation, factor);

            playerCam.fieldOfView = Mathf.Lerp(playerCam.fieldOfView, clockCam.fieldOfView, factor);

            // Time is added after the lerp, so the first frame has a factor of 0 and does not
            // move.
            zoomElapsedTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Eases only the field of view back to defaultFOV. Camera position and rotation are not
    /// touched here.
    /// </summary>
    void ZoomOut()
    {
        if (zoomElapsedTime >= CameraZoomTime)
        {
            playerCam.fieldOfView = defaultFOV;

            clockGameState = ClockGameState.Inactive;
        }
        else
        {
            float factor = zoomElapsedTime / CameraZoomTime;
            factor *= factor;

            playerCam.fieldOfView = Mathf.Lerp(playerCam.fieldOfView, defaultFOV, factor);

            zoomElapsedTime += Time.deltaTime;
        }
    }


    /// <summary>
    /// Update moves the state through Inactive, ZoomingIn, Active, ZoomingOut and back to Inactive.
    /// </summary>
    enum ClockGameState
    {
        Inactive,
        ZoomingIn,
        Active,
        ZoomingOut
    }
}
