using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Clicking switches the view to telescopeCamera and suspends the player. The HUD's exit button
/// switches back.
/// </summary>
public class JangwaTelescopeBehaviour : MonoBehaviour, IPointerClickHandler
{
    public Camera telescopeCamera;
    public Camera playerCamera;

    private PhysicsRaycaster _raycaster;

    // Use this for initialization
    void Awake()
    {
        // The player camera must have a PhysicsRaycaster; it is switched off while looking through
        // the telescope so scene clicks stop.
        _raycaster = playerCamera.GetComponent<PhysicsRaycaster>();
        telescopeCamera.enabled = false;
    }

    private void ExitHandler()
    {
        ToggleCameras(false);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A click that arrives while the telescope view is already showing is ignored.
        if (!telescopeCamera.enabled)
        {
            ToggleCameras(true);
        }
    }


    private void ToggleCameras(bool showTelescopeCam)
    {
        // Exit doesn't block UI so the code feels a bit dirty
        var ui = MonoSingleton<UIController>.Instance;
        var playerController = MonoSingleton<GameController>.Instance.PlayerController;

        if (showTelescopeCam)
        {
            // ExitHandler is the only way back, through the exit-only HUD.
            ui.SetHudMode(HudMode.ExitOnly, ExitHandler);
            playerController.Suspend(0f, false, null);
        }
        else
        {
            ui.SetHudMode(HudMode.Normal);
            playerController.Resume();
        }
        
        // All mouse input is blocked while the telescope view is active and released again on
        // exit.
        MonoSingleton<UIController>.Instance.BlockAllMouseInput(showTelescopeCam);

        // i considered teleporting the player but teleporting the camera is a way easier solution as it
        // accounts for mouse rotation.
        telescopeCamera.enabled = showTelescopeCam;

        _raycaster.enabled = !showTelescopeCam;
        playerCamera.enabled = !showTelescopeCam;
    }
}
