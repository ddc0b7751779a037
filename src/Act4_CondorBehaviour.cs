/*
 * Runs the condor character through the ice-bear quest. After the story state and actors are
 * loaded, it adds a quest-giver nav icon if needed, then picks a state from quest progress and
 * shows or hides a sugared-almonds use target. Clicks within range either start the cinematic
 * dialog or show the next one-liner. Dialog-end and quest messages, subscribed in OnEnable and
 * removed in OnDisable, feed back into UpdateState, the one place that maps progress to state and
 * use icon. Ending the dialog at one of two nodes assigns the quest, moves the nav icon to the ice
 * bear and starts the condor camera sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

[RequireComponent(typeof (ActorHighlight))]
[RequireComponent(typeof (DialogPortraitContainer))]
public class Act4_CondorBehaviour : MonoBehaviour, ISceneLoadable, IPointerClickHandler
{
    private SceneState sceneState;
    /// <summary>
    /// Starts as Uninitialized, the enum's zero value, so the first SetState call always differs
    /// from it and takes effect.
    /// </summary>
    private MyStates myState;
    private enum MyStates
    {
        Uninitialized,
        CinematicDiag,
        Oneliners,
    }

    private BasePlayerCamera playerCam;
    /// <summary>
    /// Each of these distances is compared against a Vector3.Distance result in world units.
    /// </summary>
    private static readonly float InteractionDistance = 3f;
    private static readonly float ShowIconDistance = 4f;
    private static readonly float MinDistanceToStartJumpPoint = 2f;

    /// <summary>
    /// Passed to player.SetState and compared with the player's CurrentStateId, so the jump state
    /// is not entered twice.
    /// </summary>
    private const short CondorHeightStateId = 7;

    private static readonly int SugaredAlmondsObjectId = 255;
    /// <summary>
    /// The DA4_Condor dialog counts as finished only when it ends on one of these two nodes; either
    /// node triggers the quest assignment.
    /// </summary>
    private static readonly int EndOfCinematicDiagNodeOne = 20;
    private static readonly int EndOfCinematicDiagNodeTwo = 22;
    private static readonly string OnelinerAnchorName = "OneLinerAnchor";
    private static readonly string CondorName = "Condor";
    private static readonly string CondorUseTargetName = "CondorUseTarget";
    private static readonly string CondorNavPoint = "navpoint0";
    private static readonly string IceBearNavPoint = "navpoint29";

    private Dictionary<string, Texture2D> dialogParams;
    private Playlist<string> condorOneliners;

    public GameObject entranceTrigger;
    public Transform camPosition;

    public RuntimeAnimatorController jumpToCondorAC;
    public Transform gameCameraPosition;

    public Transform jumpStartPosition;
    public Transform jumpEndPosition;

    public Transform jumpOffTowerStartPosition;
    public Transform jumpOffTowerEndPosition;

    public Transform beforeTowerPosition;

    public CondorCameraController condorCamera;

    public AnimationClip upAnim;
    public AnimationClip downAnim;

    public bool IsLoadableLoaded { get; private set; }

    public bool UnregisterWhenFinished { get { return true; } }

    private BasePlayerCamera PlayerCam
    {
        // Fetched from GameController on first use and cached. Unity's null check makes a
        // destroyed camera count as null, so it is fetched again.
        get { return playerCam == null ? (playerCam = MonoSingleton<GameController>.Instance.PlayerCamera) : playerCam; }
    }

    private void Start()
    {
        // Range(1, 3) yields 1, 2, 3, giving keys ending in _01, _02 and _03.
        condorOneliners = new Playlist<string>(
            Enumerable.Range(1, 3).Select(i => "oneliner_Condor_Eerste_0" + i).ToArray()
            );

        // Kept hidden until StartSequence runs after the cinematic dialog.
        condorCamera.gameObject.SetActive(false);
        IsLoadableLoaded = true;

        // Cached once here and passed to both StartDialog calls so the dialogs get this object's
        // portraits.
        dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;

        StartCoroutine(InitializeBehaviour());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    private IEnumerator InitializeBehaviour()
    {
        // Polls once per frame until both conditions hold; sceneState stays null until this loop
        // ends.
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

        // The quest-giver icon is added only while the dialog is unfinished and the quest has no
        // icon yet, so reloading the scene adds no duplicate. It is saved at once.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Condor) &&
            !sceneState.HasQuestNavIcon(QuestId.DA4_MoveIcebear))
        {
            sceneState.AddQuestNavIcon(QuestId.DA4_MoveIcebear, QuestNavInfo.QuestIconType.QuestGiver, CondorNavPoint);

            StateSaveRequest.SaveState(sceneState);
        }

        UpdateState();
    }

    private void UpdateState()
    {
        var qm = GameController.Story.QuestMan;

        bool isQuestComplete = qm.IsCompleted(QuestId.DA4_MoveIcebear);

        if (!isQuestComplete)
            SetState(MyStates.CinematicDiag);
        else
            SetState(MyStates.Oneliners);

        // Runs even when SetState returned early, so the use icon still follows quest changes that
        // leave the state unchanged.
        SetUseIcon();
    }

    private void SetUseIcon()
    {
        var dm = GameController.Story.DialogMan;
        var qm = GameController.Story.QuestMan;

        bool questSugarStarted = qm.IsActive(QuestId.DA4_BirthGift);
        bool questSugarGivenToCondor = 
            dm.IsDialogFinished(DialogNames.DA4_CondorSuikerUseIcon);

        var uiTarget = GetComponent<BackpackItemTarget>();

        // The use target exists only while the birth-gift quest is active and the sugar dialog is
        // unfinished. For example, once that dialog ends, the next UpdateState reaches the else
        // branch and destroys the component.
        if (questSugarStarted && !questSugarGivenToCondor)
        {
            // Guards against adding a second component when UpdateState runs again.
            if (uiTarget == null)
            {
                // add it
                uiTarget = this.gameObject.AddComponent<BackpackItemTarget>();

                uiTarget.itemPickedTarget = this.gameObject;
                uiTarget.showIconDistance = ShowIconDistance;

                // Init runs after the fields are set. It anchors the icon at the child named
                // CondorUseTarget and ties it to the sugared-almonds object id.
                uiTarget.Init(
                    this.gameObject.FindChild(CondorUseTargetName).transform,
                    SugaredAlmondsObjectId);
            }
        }
        else
        {
            // remove it
            if (uiTarget != null)
            {
                Destroy(uiTarget);
            }
        }
    }

    private void SetState(MyStates state)
    {
        // Repeating the current state does nothing, so the highlight is not re-enabled by repeated
        // updates.
        if (state == myState) return;
        myState = state;

        var actorHighlight = GetComponent<ActorHighlight>();

        switch (state)
        {
            case MyStates.CinematicDiag:
                {
                    // The highlight is switched on only while the cinematic dialog is unfinished;
                    // otherwise it is left as it is.
                    if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Condor))
                    {
                        actorHighlight.enabled = true;
                    }

                }
                break;
            case MyStates.Oneliners:
                {
                    actorHighlight.enabled = false;
                }
                break;
        }
    }

    // called by BackpackItemTarget
    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Only an item dropped on an object named exactly Condor counts. The item removal is added
        // to the same save request the picker supplied.
        if (ipp.targetObject.name == CondorName)
        {
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_CondorSuikerUseIcon, dialogParams);
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA4_Condor)
        {
            // The highlight goes off on every ending of this dialog. Endings at other nodes assign
            // no quest, and the state stays CinematicDiag, so a later click restarts the dialog.
            GetComponent<ActorHighlight>().enabled = false;

            //Condor cinematic diag complete
            if (args.node == EndOfCinematicDiagNodeOne ||
                args.node == EndOfCinematicDiagNodeTwo)
            {
                // The quest assignment and the scene-state change are written through the dialog's
                // save request, so they are stored together.
                var ssr = args.ssr;

                GameController.Story.QuestMan.AssignQuest(QuestId.DA4_MoveIcebear, ssr);

                // This swaps the icon: the quest-giver icon at the condor is removed, and a
                // quest-target icon at the ice bear is added unless the quest still has some icon.
                sceneState.RemoveQuestNavIcon(QuestId.DA4_MoveIcebear, QuestNavInfo.QuestIconType.QuestGiver, CondorNavPoint);

                if (!sceneState.HasQuestNavIcon(QuestId.DA4_MoveIcebear))
                {
                    sceneState.AddQuestNavIcon(QuestId.DA4_MoveIcebear, QuestNavInfo.QuestIconType.QuestTarget,
                        IceBearNavPoint);
                }

                ssr.Add(sceneState, false);

                // While this sequence plays, OnClick ignores clicks.
                condorCamera.StartSequence();
            }
        }
        else if (args.dialog == DialogNames.DA4_CondorSuikerUseIcon)
        {
            // Completes the "condor" condition, ticks "condor" on the SugarReceiversList checklist
            // and removes the birth-gift icon at the condor, all in the dialog's save request.
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "condor", args.ssr);
            Actor actor = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
            ActorState.EnsureItemOnChecklist(actor, "condor", args.ssr);

            // remove questnav icon
            sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, CondorNavPoint);
            args.ssr.Add(sceneState, false);
        }

        // Runs after every dialog ending. After the sugar dialog, this call removes the use
        // target.
        UpdateState();
    }

    private void OnClick()
    {
        // A click counts only within 3 units; for example, a player 3.5 units away is ignored.
        var tooFar = Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InteractionDistance;
        // Clicks are ignored while the camera sequence is active or the player camera is disabled.
        bool cutsceneIsPlaying = condorCamera.IsPlaying || !PlayerCam.enabled;

        if ( tooFar || cutsceneIsPlaying)
            return;

        // In the Uninitialized state, before initialization finishes, neither branch matches and
        // the click does nothing.
        if (myState == MyStates.CinematicDiag)
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Condor, dialogParams);
        if (myState == MyStates.Oneliners)
        {
            // Existing balloons are cleared so only one shows, and Next moves on to the following
            // one-liner key.
            UGUIBalloonController.RemoveBalloons(gameObject);

            MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, condorOneliners.Next(), OnelinerAnchorName));
        }
    }

    public void OnEntranceClicked()
    {
        var player = MonoSingleton<GameController>.Instance.PlayerController;

        var distance = Vector3.Distance(player.transform.position, entranceTrigger.transform.position);

        // The player must be strictly closer than 2 units to the entrance trigger and not already
        // in the condor height state.
        if (distance < MinDistanceToStartJumpPoint &&
            player.CurrentStateId != CondorHeightStateId)
        {
            // Hands every jump transform and the animator controller to the player state, so each
            // of these inspector fields must be assigned.
            player.SetState(CondorHeightStateId, new CondorHeightStateParameters
            {
                jumpStartPosition = jumpStartPosition,
                jumpEndPosition = jumpEndPosition,
                jumpOffTowerStartPosition = jumpOffTowerStartPosition,
                jumpOffTowerEndPosition = jumpOffTowerEndPosition,
                beforeTowerPosition = beforeTowerPosition,
                gameCameraPosition = gameCameraPosition,
                jumpToCondorAC = jumpToCondorAC
            });
        }
    }

    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    /// <summary>
    /// The message contents are ignored; any quest assignment, update or completion makes
    /// UpdateState run again.
    /// </summary>
    private void OnQuestUpdated(QuestMessageArgs args)
    {
        UpdateState();
    }

}
