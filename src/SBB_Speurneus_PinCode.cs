/*
 * Runs Speurneus entering the PIN code at the spybond ruin and the statue reveal that follows.
 * DoInit looks up the scene objects by name, and the first dialog with him leads to
 * TriggerAnimations on desktop (pin tower made clickable, Speurneus walks to the code spot) or
 * straight to the opened ruin on mobile. EnterPinCode then runs two coroutines side by side:
 * StartStatueCamera moves the camera along a waypoint path while ActivateStatueAnims opens
 * pulleys, hatch, pedestal, stairs and door on a timer. Both platforms end by saving the
 * "statuerevealed" scene flag, which OnStoppedMoving checks and the loader reads, and by moving
 * Speurneus to the gatekeeper spot.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBB_Speurneus_PinCode : StoryBehaviour
{
    /// <summary>
    /// Invisible sphere created by StartStatueCamera that travels the camera path; ResumePlayer
    /// destroys it.
    /// </summary>
    private GameObject Target;

    private GameObject PlayerPosition2;

    private GameObject SpybondPulley1;
    private GameObject SpybondPulley2;
    private GameObject SpybondPulley3;
    private GameObject SpybondPulley4;
    private GameObject SpybondMiddleStairsHatch;
    private GameObject SpybondPedestal;

    private GameObject PlayerPosition3;

    private GameObject MetalStairs;
    private GameObject SpybondDoor;
    private GameObject MiddleGroundColliderClosed;
    private GameObject SpybondPinTower;
    private GameObject SpeurneusEntersCode;
    private GameObject TvPinCodeLong;
    private GameObject PlayerPosition1;
    private GameObject StatueCamNavs;
    private GameObject SpybondTelescope;
    private GameObject SpeurneusWalkto1;
    private GameObject SpeurneusWalkto2;
    private GameObject SpeurneusGatekeeper;


    /// <summary>
    /// Waypoints for the camera path, taken from the SpybondStatueCamNavs component in DoInit.
    /// </summary>
    private Transform[] camNavTransforms;
    private BasePlayerCamera playerCam;

    private readonly string StandingTypingAnimName = "StandingTyping";

    private readonly string SpybondPulley1Name = "SpybondPulley1";
    private readonly string SpybondPulley2Name = "SpybondPulley2";
    private readonly string SpybondPulley3Name = "SpybondPulley3";
    private readonly string SpybondPulley4Name = "SpybondPulley4";
    private readonly string SpybondMiddleStairsHatchName = "SpybondMiddleStairsHatch";
    private readonly string SpybondPedestalName = "SpybondPedestal";
    private readonly string SpybondMetalStairsName = "SpybondMetalStairs";
    private readonly string SpybondDoorName = "SpybondDoor";
    private readonly string MiddleGroundColliderClosedName = "MiddleGroundColliderClosed";
    private readonly string SpybondPinTowerName = "SpybondPinTower";
    private readonly string SpeurneusEntersCodeName = "SpeurneusEntersCode";
    private readonly string TvPinCodeLongName = "TvPinCodeLong";
    private readonly string SpybondTelescopeName = "Telescope";


    private readonly string PlayerPosition1Name = "PlayerPosition1";
    private readonly string PlayerPosition2Name = "PlayerPosition2";
    private readonly string PlayerPosition3Name = "PlayerPosition3";

    private readonly string StatueCamNavsName = "StatueCamNavs";
    private readonly string SpeurneusWalkto1Name = "SpeurneusWalkto1";
    private readonly string SpeurneusWalkto2Name = "SpeurneusWalkto2";
    private readonly string SpeurneusGatekeeperName = "SpeurneusGateKeeper";

    /// <summary>
    /// Timings in seconds: RotateTime for each turn, PathDuration for the whole camera path,
    /// TowerAnimDuration before the statue sequence starts, and StatueOpeningTime for the first
    /// opening stage.
    /// </summary>
    private float RotateTime = 2;
    private float PathDuration = 24;
    private float TowerAnimDuration = 5;
    private float StatueOpeningTime = 12;

    /// <summary>
    /// Arrival radii used by OnStoppedMoving: within 2 units of the first walk target counts as
    /// arrived there, and within 5 units of the second.
    /// </summary>
    private float WalktoDistance1 = 2;
    private float WalktoDistance2 = 5;

    /// <summary>
    /// Looked up from GameController on first use and cached in playerCam after that.
    /// </summary>
    private BasePlayerCamera PlayerCam => playerCam ?? (playerCam = MonoSingleton<GameController>.Instance.PlayerCamera);

    protected override void DoInit()
    {
        // Every object is found by name in the loaded scene, so renaming one in the scene leaves
        // its field null.
        PlayerPosition2 = GameObject.Find(PlayerPosition2Name);

        SpybondPulley1 = GameObject.Find(SpybondPulley1Name);
        SpybondPulley2 = GameObject.Find(SpybondPulley2Name);
        SpybondPulley3 = GameObject.Find(SpybondPulley3Name);
        SpybondPulley4 = GameObject.Find(SpybondPulley4Name);
        SpybondMiddleStairsHatch = GameObject.Find(SpybondMiddleStairsHatchName);
        SpybondPedestal = GameObject.Find(SpybondPedestalName);

        PlayerPosition3 = GameObject.Find(PlayerPosition3Name);

        MetalStairs = GameObject.Find(SpybondMetalStairsName);
        SpybondDoor = GameObject.Find(SpybondDoorName);
        MiddleGroundColliderClosed = GameObject.Find(MiddleGroundColliderClosedName);
        SpybondPinTower = GameObject.Find(SpybondPinTowerName);

        SpybondTelescope = GameObject.Find(SpybondTelescopeName);
        SpeurneusWalkto1 = GameObject.Find(SpeurneusWalkto1Name);
        SpeurneusWalkto2 = GameObject.Find(SpeurneusWalkto2Name);
        SpeurneusGatekeeper = GameObject.Find(SpeurneusGatekeeperName);

        SpeurneusEntersCode = GameObject.Find(SpeurneusEntersCodeName);
        TvPinCodeLong = GameObject.Find(TvPinCodeLongName);

        PlayerPosition1 = GameObject.Find(PlayerPosition1Name);
        StatueCamNavs = GameObject.Find(StatueCamNavsName);
        // The camera path needs StatueCamNavs and its SpybondStatueCamNavs component present when
        // the behaviour initialises.
        camNavTransforms = StatueCamNavs.GetComponent<SpybondStatueCamNavs>().CamNavs;

        // Before the PIN dialog is done, Speurneus is highlighted for clicking; on mobile the
        // mobile TV is opened and the ruin is shown closed at once.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SpeurneusPINCode))
        {
            Actor.Highlighted = true;

            if (Application.isMobilePlatform)
            {
                GameObject mobileTVPin = GameObject.Find("MobileTvPinCodeLong");
                mobileTVPin.GetComponent<TvPinCodeLongBehaviour>().Open();
                OpenSpybondRuin(false);
            }
        }

        else if (!Application.isMobilePlatform)
        {
            // After the dialog, desktop restarts TriggerAnimations on each init; mobile restarts
            // nothing because its path finished the reveal when the dialog ended.
            StartCoroutine(TriggerAnimations());
        }
    }

    protected override void OnClickInRange()
    {
        // Once the PIN dialog is done, clicks on Speurneus do nothing here.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SpeurneusPINCode))
        {
            return;
        }

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.State.CurrentDialog)
        {
            return;
        }

        Actor.Highlighted = false;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        // Mobile skips the animated sequence: it swaps the ruin to its open model, saves the
        // statuerevealed flag and moves Speurneus to the gatekeeper spot in one step.
        if (Application.isMobilePlatform)
        {
            OpenSpybondRuin(true);
            SaveSceneState();
            BecomeGatekeeper();
        }
        else
        {
            StartCoroutine(TriggerAnimations());
        }
    }

    /// <summary>
    /// Teleports Speurneus to the object named SpeurneusGateKeeper, then forces a loader check;
    /// with statuerevealed already saved, the PinCode loader's readiness check reads true.
    /// </summary>
    private void BecomeGatekeeper()
    {
        Transform trans = GameObject.Find(SpeurneusGatekeeperName).transform;
        gameObject.transform.position = trans.transform.position;
        gameObject.transform.rotation = trans.rotation;
		Actor.ForceLoaderCheck ();
    }

    /// <summary>
    /// Toggles the two children of the mobile ruin object so that exactly one of "MobileClosed" and
    /// "MobileOpen" is active.
    /// </summary>
    private void OpenSpybondRuin(bool open)
    {
        GameObject mobileSpybondRuin = GameObject.Find("MOBILESpybondruin");
        mobileSpybondRuin.FindChildRecursively("MobileClosed").gameObject.SetActive(!open);
        mobileSpybondRuin.FindChildRecursively("MobileOpen").gameObject.SetActive(open);
    }

    /// <summary>
    /// Makes the pin tower highlighted and collidable, then after one second walks Speurneus to the
    /// code entry spot.
    /// </summary>
    private IEnumerator TriggerAnimations()
    {
		SpybondPinTower.AddComponent<ActorHighlight> ();
        SpybondPinTower.GetComponent<SpybondPinTowerBehaviour>().EnableCollision(true);
        yield return new WaitForSeconds(1);

        GetComponent<NPCController>().WalkTo(SpeurneusEntersCode.transform.position);
    }

    /// <summary>
    /// Hands control away from the player (camera script off, UI hidden, player suspended and
    /// walked to position 1), opens the TV pin screen, and starts the camera path and the statue
    /// sequence together; ResumePlayer undoes each of these steps.
    /// </summary>
    public void EnterPinCode()
    {
        PlayerCam.enabled = false;
        MonoSingleton<UIController>.Instance.ShowUI(false);

        MonoSingleton<GameController>.Instance.PlayerController.Suspend();
        MonoSingleton<GameController>.Instance.PlayerController.WalkTo(PlayerPosition1.transform.position);

        TvPinCodeLong.GetComponent<TvPinCodeLongBehaviour>().Open();
        StartCoroutine(StartStatueCamera());
        StartCoroutine(ActivateStatueAnims());
    }

    /// <summary>
    /// Timeline after EnterPinCode: a 5 s wait, then Speurneus turns to the TV and the player turns
    /// to him over 2 s, and the typing animation plays. Pulleys, hatch and pedestal open next, the
    /// stairs follow 12 s later, and after a further wait the door opens, the closed collider is
    /// switched off and the player gets control back.
    /// </summary>
    IEnumerator ActivateStatueAnims()
    {
        yield return new WaitForSeconds(TowerAnimDuration);

        RotateSp0rn0sTo(TvPinCodeLong);

        MonoSingleton<GameController>.Instance.PlayerController.RotateTowards(gameObject, RotateTime);
        yield return new WaitForSeconds(RotateTime);

        animator.SetBool(StandingTypingAnimName, true);
        yield return new WaitForSeconds(animator.GetCurrentAnimatorClipInfo(0).Length);
        animator.SetBool(StandingTypingAnimName, false);

        // The walk to position 2 runs as its own coroutine, so the openings below start without
        // waiting for it.
        StartCoroutine(LetPlayerWalkToPosition2());

        SpybondPulley1.GetComponent<SpybondPulleyBehaviour>().Open();
        SpybondPulley2.GetComponent<SpybondPulleyBehaviour>().Open();
        SpybondPulley3.GetComponent<SpybondPulleyBehaviour>().Open();
        SpybondPulley4.GetComponent<SpybondPulleyBehaviour>().Open();
        SpybondMiddleStairsHatch.GetComponent<SpybondMiddleStairsHatchBehaviour>().Open();
        SpybondPedestal.GetComponent<SpybondPedestalBehaviour>().Open();

        yield return new WaitForSeconds(StatueOpeningTime);

        RotateSp0rn0sTo(SpybondPedestal);

        StartCoroutine(LetPlayerWalkToPosition3());

        MetalStairs.GetComponent<SpybondMetalStairsBehaviour>().Open();
        // Waits PathDuration minus StatueOpeningTime, 24 - 12 = 12 seconds, before opening the
        // door.
        yield return new WaitForSeconds(PathDuration - StatueOpeningTime);

        SpybondDoor.GetComponent<SpybondDoorBehaviour>().Open();
        MiddleGroundColliderClosed.GetComponent<BoxCollider>().enabled = false;

        SpybondTelescope.GetComponent<SpybondTelescopeBehaviour>().Activate();
        TvPinCodeLong.GetComponent<TvPinCodeLongBehaviour>().ActivateCollision(true);
        ResumePlayer();

        // The flag is saved before Speurneus walks off, so OnStoppedMoving's check passes for the
        // walk started on the next line.
        SaveSceneState();

        GetComponent<NPCController>().WalkTo(SpeurneusWalkto1.transform.position);
    }

    /// <summary>
    /// Sets "statuerevealed" on the current scene's state and executes a save request at once; both
    /// the desktop and mobile paths call it.
    /// </summary>
    private static void SaveSceneState()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        sceneState.SetBool("statuerevealed", true);
        ssr.Add(sceneState);
        ssr.Execute();
    }

    /// <summary>
    /// Two-leg walk after the reveal: stopping within 2 units of SpeurneusWalkto1, say 1.5 units
    /// away, sends him on to SpeurneusWalkto2, and stopping within 5 units of that snaps him onto
    /// the gatekeeper spot and forces a loader check. Stops before the flag is saved are ignored.
    /// </summary>
    private void OnStoppedMoving()
    {
        if (!GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
        {
            return;
        }

        if (Vector3.Distance(SpeurneusWalkto1.transform.position, gameObject.transform.position) < WalktoDistance1)
        {
            GetComponent<NPCController>().WalkTo(SpeurneusWalkto2.transform.position);
        }

        if (Vector3.Distance(SpeurneusWalkto2.transform.position, gameObject.transform.position) < WalktoDistance2)
        {
            transform.position = SpeurneusGatekeeper.transform.position;
            transform.rotation = SpeurneusGatekeeper.transform.rotation;
			Actor.ForceLoaderCheck ();
        }
    }

    IEnumerator LetPlayerWalkToPosition3()
    {
        yield return new WaitForSeconds(1);
        MonoSingleton<GameController>.Instance.PlayerController.WalkTo(PlayerPosition3.transform.position);
    }

    /// <summary>
    /// After 1.5 s the player walks to position 2, and 2.5 s later, 4 s after the start, speaks an
    /// Awesome one-liner.
    /// </summary>
    IEnumerator LetPlayerWalkToPosition2()
    {
        yield return new WaitForSeconds(1.5f);
        MonoSingleton<GameController>.Instance.PlayerController.WalkTo(PlayerPosition2.transform.position);

        yield return new WaitForSeconds(2.5f);
        PlayerOneliners.SpeakOneliner(OnelinerCatagory.Awesome, 1.5f);

    }

    /// <summary>
    /// Undoes EnterPinCode's control handover and removes the path sphere.
    /// </summary>
    private void ResumePlayer()
    {
        Destroy(Target);
        PlayerCam.enabled = true;
        MonoSingleton<UIController>.Instance.ShowUI(true);
        MonoSingleton<GameController>.Instance.PlayerController.Resume();
    }

    /// <summary>
    /// Each frame t grows by the frame time, the hidden sphere is put at fraction t/24 along the
    /// waypoints, and the camera is pulled toward it by that same fraction. At t = 6 the sphere is
    /// a quarter along and the camera closes 25% of its gap that frame; at t = 24 the Lerp factor
    /// reaches 1, so the camera lands on the sphere and the loop ends.
    /// </summary>
    private IEnumerator StartStatueCamera()
    {
        float t = 0f;
        Target = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        Target.GetComponent<MeshRenderer>().enabled = false;

        while (t < PathDuration)
        {
            t += Time.deltaTime;
            iTween.PutOnPath(Target, camNavTransforms, t / PathDuration);
            PlayerCam.transform.position = Vector3.Lerp(PlayerCam.transform.position, Target.transform.position, t / PathDuration);
            // The camera keeps facing its own look target while it moves.
            PlayerCam.transform.LookAt(PlayerCam.GetLookTarget());
            yield return null;
        }
    }


    /// <summary>
    /// Turns Speurneus toward the object over RotateTime with iTween, taking the heading from the
    /// yaw of the look rotation.
    /// </summary>
    private void RotateSp0rn0sTo(GameObject go)
    {
        Vector3 _direction = (go.transform.position - gameObject.transform.position).normalized;
        Quaternion _lookRotation = Quaternion.LookRotation(_direction);
        Quaternion _targetRotation = Quaternion.Euler(gameObject.transform.rotation.x, _lookRotation.eulerAngles.y, gameObject.transform.rotation.z);
        iTween.RotateTo(gameObject, iTween.Hash(iTweenX.rotation, _targetRotation.eulerAngles, iTweenX.time, RotateTime));
    }
}
