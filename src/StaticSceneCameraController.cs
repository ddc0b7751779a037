/*
 * Drives a fixed-scene camera that tilts toward the mouse by orbiting a point ahead of its
 * starting pose, and offers a HUD exit back to another scene. Start registers with the game
 * controller and waits for story state before switching the HUD to exitable mode and reporting
 * itself loaded. It then waits for the player to exist, disables the player and character
 * controllers, and records the camera's default pose. Update does nothing until that pose is
 * recorded, then smooths the mouse position and rebuilds the camera transform from the default
 * pose every frame.
 */
using UnityEngine;
using System.Collections;
using Lornevel;

public class StaticSceneCameraController : MonoBehaviour, ISceneLoadable
{
    public float easeValue = 0.2f;
    public float camRotateModifier = 4;

    public Camera cam;

    Vector3 defaultCamPos = Vector3.zero;
    Quaternion defaultCamRot;

    Vector3 easedMouse = Vector3.zero;

    public string returningSceneName;
    public string returningSpawnName;

    bool ISceneLoadable.IsLoadableLoaded { get { return loaded; } }
    bool ISceneLoadable.UnregisterWhenFinished { get { return true; } }

    IEnumerator Start()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);

        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Exitable, ExitHandler);

        loaded = true;

        while (!MonoSingleton<GameController>.Instance.HasPlayer)
            yield return null;

        MonoSingleton<GameController>.Instance.PlayerController.enabled = false;
        MonoSingleton<GameController>.Instance.Player.GetComponent<CharacterController>().enabled = false;

        defaultCamPos = cam.transform.position;
        defaultCamRot = cam.transform.rotation;

        // The pivot distance is half the camera's distance from the world origin; for example, a
        // camera at (0, 3, 4) pivots around a point 2.5 units ahead.
        rotatePointDistance = cam.transform.position.magnitude / 2;
    }

    void ExitHandler()
    {
        MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
        MonoSingleton<GameController>.Instance.LoadScene(returningSceneName, returningSpawnName);
    }

    private bool loaded;

    float rotatePointDistance;

    void Update()
    {
        // A zero default position means Start has not yet recorded the pose.
        if (defaultCamPos == Vector3.zero || MonoSingleton<UIController>.Instance.IsPanelActive("DisplayItemPanel"))
            return;

        Rect validRect = new Rect(0, 0, Screen.width, Screen.height);
        if (!validRect.Contains(Input.mousePosition))
            return;

        Vector3 moveVector = Input.mousePosition - easedMouse;
        // Moves the eased position by easeValue times the remaining gap each frame, which equals
        // moveVector * easeValue; with 0.2 and a 100-pixel gap it steps 20 pixels.
        easedMouse += moveVector.normalized * (moveVector.magnitude * easeValue);

        // Resetting to the stored pose first keeps rotations from piling up across frames.
        cam.transform.position = defaultCamPos;
        cam.transform.rotation = defaultCamRot;

        // Maps viewport 0..1 to -1..1, so the screen centre gives no tilt and the edges give
        // ±camRotateModifier degrees.
        float xWithNegatives = (cam.ScreenToViewportPoint(easedMouse).x - 0.5f) * 2;
        float yWithNegatives = (cam.ScreenToViewportPoint(easedMouse).y - 0.5f) * 2;

        // Stepping forward, rotating, then stepping back makes the camera orbit a point
        // rotatePointDistance ahead rather than spin in place.
        cam.transform.position += cam.transform.forward * rotatePointDistance;

        cam.transform.Rotate(-(yWithNegatives * camRotateModifier), xWithNegatives * camRotateModifier, 0);

        cam.transform.position -= cam.transform.forward * rotatePointDistance;
    }
}
