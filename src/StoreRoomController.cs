using System.Linq;
using System.Collections;
using UnityEngine;
using Lornevel.Story;
using Lornevel;

// The area is a simple first-person viewer with a flashlight shining on the wall
// Whenever the player moves the mouse the screen rotates to look over the chosen area
public class StoreRoomController : MonoBehaviour, ISceneLoadable
{
    /// <summary>
    /// Scene and spawn point loaded when the player leaves through the exit HUD button.
    /// </summary>
    public string spawn;
    public string scene;

    public Camera cam;
    public GameObject clickBlocker;
    public Texture2D projectorOn;
    public Texture2D projectorOff;

    // we'll reinitialize this anyway
    Vector3 defaultCamPos = Vector3.zero;
    Quaternion defaultCamRot;

    // controlls how quickly the camera tracks mouse movement
    Vector3 easedMouse = Vector3.zero;
    /// <summary>
    /// Fraction of the remaining gap closed each frame; a 100 pixel jump moves the eased point 20
    /// pixels on the first frame, then 16, and so on.
    /// </summary>
    static readonly float easeValue = 0.2f;

    Actor flashlight;
    bool loaded = false;

    // flashlight battery stuff
    static readonly float saveBatteryStateDelay = 10f;
    bool flashlightOn = false;
    float rotatePointDistance;
    float flashlightCharge = 0f;
    float lastStateSaveTime = 0f;
    int maxFlashlightCharge = 0;

    // oneliners
    static readonly float onelinerDelay = 2f;
    /// <summary>
    /// Exclusive upper bound for Random.Range, so oneliner suffixes run from 0 to 2.
    /// </summary>
    static readonly int onelinerCount = 3;

    // more tuning
    static readonly float camRotateModifier = 4f;
    static readonly float planeDist = 2f;
    
    void Start()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);
        // Goes through the property so the projector texture and click blocker match the lit state
        // from the first frame.
        this.ShowFlashlight = true;

        // use this scene's camera as the player camera
        var camObj = cam.GetComponent<SPPlayerCamera>();
        MonoSingleton<GameController>.Instance.PlayerCamera = camObj;

        StartCoroutine(DoInit());
    }
    
    IEnumerator DoInit()
    {
        // The backpack is read in CheckFlashlight, so the story state must be loaded first.
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }
        
        this.CheckFlashlight();

        MonoSingleton<UIController>.Instance.SetHudMode(this.flashlight == null ? HudMode.DragItemWithBackPack : HudMode.DragItemWithBackPackAndFlashlight, this.ExitHandler);
        // Marks the loadable as ready, which SpeakOneliner waits on through AreAllLoadablesLoaded.
        this.loaded = true;

        while (!MonoSingleton<GameController>.Instance.HasPlayer)
        {
            yield return null;
        }

        MonoSingleton<GameController>.Instance.PlayerController.enabled = false;

        var controller = MonoSingleton<GameController>.Instance.Player.GetComponent<CharacterController>();
        controller.enabled = false;

        defaultCamPos = cam.transform.position;
        defaultCamRot = cam.transform.rotation;
        // Pivot sits halfway between the camera and the world origin, measured along the view
        // direction.
        rotatePointDistance = cam.transform.position.magnitude / 2f;

        // ShowFlashlight may already be false here when CheckFlashlight found an empty battery.
        if (this.ShowFlashlight)
        {
            Actions.PressedButtonAction("Flashlight");
        }
    }

    private void CheckFlashlight()
    {
        this.flashlight = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.Flashlight);

        if (this.flashlight == null)
        {
            Debug.LogError("Flashlight not found in the backpack, this should not happen!");
            this.flashlight = FlashlightGiver.GiveFlashlight();
        }
        // charge check
        flashlightCharge = (float) this.flashlight.State.GetNumber("charge");
        maxFlashlightCharge = (int) this.flashlight.State.GetNumber("maxcharge");
        // Starts the save interval from load time so the first periodic save is not immediate.
        lastStateSaveTime = Time.time;

        // Below one the battery counts as empty, matching the check in UpdateBatteries.
        if (flashlightCharge < 1)
        {
            DisableFlashlight();
        }
    }
    
    // If the player presses the exit HUD button; restore the normal HUD and load the target scene
    private void ExitHandler()
    {
        MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
        MonoSingleton<GameController>.Instance.LoadScene(this.scene, this.spawn);
    }
    
    void Update()
    {
        // Not initialized yet
        if (defaultCamPos == Vector3.zero)
            return;
        
        // Ignore input when item panel is open
        if (MonoSingleton<UIController>.Instance.IsPanelActive("DisplayItemPanel"))
        {
            return;
        }

        // Ignore movements outside of the screen
        var screenRect = new Rect(0f, 0f, Screen.width, Screen.height);
        // Stops easing and light movement when the cursor leaves the window, leaving the view
        // where it was.
        if (!screenRect.Contains(Input.mousePosition))
        {
            return;
        }

        // Ease changes; let's react slightly slower to the player moving the mouse
        var dif = Input.mousePosition - easedMouse;
        easedMouse = easedMouse + dif.normalized * (dif.magnitude * easeValue);
        
        if (MonoSingleton<UIController>.Instance.IsHUDShowing && this.flashlight != null)
        {
            UpdateBatteries();
            MonoSingleton<UIController>.Instance.SetCharge(
                this.flashlightCharge, maxFlashlightCharge);
        }

        UpdateCam();
        UpdateLight();
    }

    void UpdateCam()
    {
        // Resets to the stored pose each frame so rotations do not accumulate.
        cam.transform.position = defaultCamPos;
        cam.transform.rotation = defaultCamRot;

        var mousePos = cam.ScreenToViewportPoint(easedMouse);

        // Adjust range from [0 ... 1] to [-1 ... 1]
        float rotationX = (mousePos.x - 0.5f) * 2f;
        float rotationY = (mousePos.y - 0.5f) * 2f;

        // rotate around a point in front of the camera
        cam.transform.position += cam.transform.forward * rotatePointDistance;
        cam.transform.Rotate(-rotationY * camRotateModifier, rotationX * camRotateModifier, 0);
        cam.transform.position -= cam.transform.forward * rotatePointDistance;
    }

    void UpdateLight()
    {
        // we could create a raycast and have our object place itself wherever it hits 
        // an object without a mesh collider, but that's probably not worth the effort;
        // creating a plane is easier
        var rayPos = cam.ScreenPointToRay(easedMouse);
        // Vertical plane two units along world forward, facing the camera; rays that miss it leave
        // the light aimed where it was.
        var plane = new Plane(Vector3.back, Vector3.forward.normalized * planeDist);

        var intersectionDist = 0f;
        if (plane.Raycast(rayPos, out intersectionDist))
        {
            transform.LookAt(rayPos.origin + (rayPos.direction * intersectionDist));
        }
    }
    
    void UpdateBatteries()
    {
         // only run this function when the flashlight is on 
         if (!this.ShowFlashlight) {
             return;
         }
         
         // batteries are drained by the elapsed time
         this.flashlightCharge -= Time.deltaTime;

         if (this.flashlightCharge < 1)
         {
             // if the batteries are drained, battery state is saved and flashlight is turned off
             this.flashlightCharge = 0f;
             // Stored as zero so the next load also finds the battery empty and switches the light
             // off.
             this.flashlight.State.SetNumber("charge", this.flashlightCharge);
             StateSaveRequest.SaveState(this.flashlight.State);
             DisableFlashlight();
         }
         else if ((Time.time - lastStateSaveTime) > StoreRoomController.saveBatteryStateDelay)
         {
             // if the flashlight is on saves its remaining charge periodically
             this.flashlight.State.SetNumber("charge", (int) this.flashlightCharge);
             StateSaveRequest.SaveState(this.flashlight.State);
             lastStateSaveTime = Time.time;
         }
    }
    
    /// <summary>
    ///  Turns the flashlight off and lets the avatar speak a random
    ///  oneliner about charging the batteries
    /// </summary>
    private void DisableFlashlight() {
        var gender = MonoSingleton<GameController>.Instance.PlayerCreator.IsMale ? "Male" : "Female";
        var sentenceId = $"oneliner_{gender}Avatar_ChargeBatteries{Random.Range(0, StoreRoomController.onelinerCount)}";
        
        // switch off the projector and block clicks
        this.ShowFlashlight = false;

        StartCoroutine(SpeakOneliner(sentenceId));
    }
    
    /// <summary>
    /// Waits until all loadables are loaded, then shows the oneliner balloon
    /// </summary>
    IEnumerator SpeakOneliner(string sentence) {
        while(!MonoSingleton<GameController>.Instance.AreAllLoadablesLoaded())
        {
            yield return null;
        }
        
        yield return new WaitForSeconds(StoreRoomController.onelinerDelay);
        
        GameObject anchor = GameObject.FindGameObjectsWithTag("navpoint").First(obj => obj.name == "OnelinerDummy");
        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(anchor, sentence));
    }

    public bool ShowFlashlight
    {
        get
        {
            return this.flashlightOn;
        }
        set
        {
            // Swaps the projector cookie instead of disabling the projector; the blocker stops
            // clicks while the light is off.
            GetComponent<Projector>().material.SetTexture("_ShadowTex", value ? this.projectorOn : this.projectorOff);
            clickBlocker.SetActive(!value);

            this.flashlightOn = value;
        }
    }

    bool ISceneLoadable.IsLoadableLoaded
    {
        get
        {
            return this.loaded;
        }
    }
    bool ISceneLoadable.UnregisterWhenFinished
    {
        get
        {
            return true;
        }
    }
}
