/*
 * Runs Madame Q at the start of Act 3. A small state machine decides whether a click starts the
 * DA3_Q dialog or plays a one-liner. The choice depends on whether that dialog is finished and
 * whether the gift and instrument quests are assigned. Where the dialog ends decides which quest
 * is assigned: the gift quest, which also puts the checklist in the backpack, or the instruments
 * quest, and each assignment switches its nav icons from giver to target. While the gift quest is
 * active, a BackpackItemTarget anchored at a scene object is given three gift kinds, and
 * OnItemPicked files each handed gift under the next free numbered quest condition. A
 * QuestCompleted listener, registered only while the behaviour is enabled, removes that target
 * once the gifts are collected, and the loader keys readiness to the same three quest checks.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// SBD to run Madame Q decor at beginning of Dierie Act3.
/// Owns acceptance of dragon gift and wrapped gifts.
/// </summary>
public class SBD_MadameQ_FlamingoGifts : StoryBehaviour
{
    /// <summary>
    /// Added lazily by CreateTargetIfNeeded and destroyed when the gift quest completes; the null
    /// check there keeps a second component from being added.
    /// </summary>
    private BackpackItemTarget target;

    /// <summary>
    /// Starts at Uninitialized, the enum's default, so the first SetState call from DoInit never
    /// hits SetState's early return.
    /// </summary>
    private MyStates myState;
    private enum MyStates
    {
        Uninitialized,
        Oneliners,
        HasDialog,
        InDialog,
        Teleporting,
        AssigningQuest,
    }

    /// <summary>
    /// GameObject.Find looks this name up in the loaded scene; if no object has it, the .transform
    /// access in CreateTargetIfNeeded throws.
    /// </summary>
    private static readonly string TargetAnchorName = "DragonGiftAnchor";
    /// <summary>
    /// Given to the target's Init; these are the three kinds matched by lowercase name in
    /// OnItemPicked's switch.
    /// </summary>
    private static readonly ActorId[] AcceptableGifts =
        {ActorId.DragonGift, ActorId.WrappedDragonGift, ActorId.WrappedOvenMitts};


    protected override void DoInit()
    {
        UpdateStates();
    }

    private void OnEnable()
    {
        // Pairing this with OnDisable ties the subscription to the component's enabled lifetime,
        // so a disabled behaviour gets no quest messages.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    /// <summary>
    /// Handler for quest completion. 
    /// Completing the quest prepares the next SBD's
    /// </summary>
    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Runs for every quest that completes, not only the gift quest, so both blocks re-check
        // quest status instead of trusting args.
        QuestManager questMan = GameController.Story.QuestMan;
        if (questMan.IsCompleted(QuestId.DA3_CollectGifts))
        {
            if (target != null)
            {
                // Destroy gets the component, so only the BackpackItemTarget goes and Madame Q's
                // gameObject stays.
                Destroy(target);
            }

            // Allow the checklist to be discarded by hand.
            Actor checklist = GameController.Story.ActorMan.FindActorByObjectId(ActorId.A3DragonGiftList);
            checklist.State.SetBool("discardbyhandenabled", true);
            // Queued on the same save request as the quest completion, so the checklist flag is
            // persisted together with it.
            args.ssr.Add(checklist.State);

            SceneStateManager sceneStateMan = GameController.Story.SceneStateMan;
            SceneState actSceneState = sceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            // The check means later QuestCompleted messages, after the gift quest is already done,
            // skip a second removal of the target icon.
            if (actSceneState.HasQuestNavIcon(QuestId.DA3_CollectGifts))
            {
                actSceneState.RemoveQuestNavIcon(
                    QuestId.DA3_CollectGifts,
                    QuestNavInfo.QuestIconType.QuestTarget,
                    "navpoint75");
            }
        }

        // Same three checks as the loader's IsReadyForNextBehaviour; once all hold, any later
        // quest completion moves the state to Teleporting.
        if (questMan.IsCompleted(QuestId.DA3_CollectGifts) &&
            questMan.IsCompleted(QuestId.DA2_DragonGift) &&
            questMan.IsAssigned(QuestId.DA3_FetchInstruments))
        {
            SetState(MyStates.Teleporting);
        }
    }

    /// <summary>
    /// Dialog stays available while any one of the three is missing. Example: DA3_Q finished and
    /// gifts assigned, but instruments not yet assigned, gives HasDialog; all three true gives
    /// Oneliners.
    /// </summary>
    private void UpdateStates()
    {
        QuestManager questMan = GameController.Story.QuestMan;

        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA3_Q) ||
            !questMan.IsAssigned(QuestId.DA3_CollectGifts) ||
            !questMan.IsAssigned(QuestId.DA3_FetchInstruments))
        {
            // Go for dialog
            SetState(MyStates.HasDialog);
        }
        else
        {
            SetState(MyStates.Oneliners);
        }
    }

    /// <summary>
    /// Setting the current state again does nothing. Otherwise every transition updates the
    /// highlight, and InDialog starts the dialog while Teleporting starts the teleport.
    /// </summary>
    private void SetState(MyStates state)
    {
        if (state == myState)
            return;

        myState = state;

        // The highlight is on only in HasDialog; every other state clears it.
        Actor.Highlighted = myState == MyStates.HasDialog;

        if (state == MyStates.InDialog)
        {
            // Subscribing before StartDialog means the end message can't be missed; OnDialogEnded
            // removes the listener again.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Q);
        }

        // Begin the teleportation process.
        if (state == MyStates.Teleporting)
        {
            InitiateTeleport();
        }

        // Checked on every accepted transition, so a load with the gift quest already active
        // recreates the target during DoInit's first SetState.
        if (GameController.Story.QuestMan.IsActive(QuestId.DA3_CollectGifts))
        {
            CreateTargetIfNeeded();
        }
    }


    protected override void OnClickInRange()
    {
        // Moving to InDialog changes myState, so the Oneliners check below can't also fire on the
        // same click.
        if (myState == MyStates.HasDialog)
        {
            // This will trigger the dialog as follow-up from character action.
            SetState(MyStates.InDialog);
        }
        if (myState == MyStates.Oneliners)
        {
            actorOneliners.ActivateOneliner(true);
        }
    }

    /// <summary>
    /// Handler for dialog being ended. Should assign appropriate quests.
    /// </summary>
    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Other dialogs ending return early, leaving this listener registered for DA3_Q.
        if (args.dialog != DialogNames.DA3_Q)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        // Give player the gifts quest.
        if (args.node == 29)
        {
            // AssigningQuest is not HasDialog, so the highlight goes off until the save callback
            // at the end of DoSetupGiftQuest runs UpdateStates.
            SetState(MyStates.AssigningQuest);

            DoSetupGiftQuest(args.ssr);
        }

        // Give player the instruments quest.
        if (args.node == 22 || args.node == 25 || args.node == 27)
        {
            SetupInstrumentQuest(args.ssr);
            // Goes straight to Oneliners without re-running UpdateStates' quest checks.
            SetState(MyStates.Oneliners);
        }
    }

    private void DoSetupGiftQuest(StateSaveRequest ssr)
    {
        // Add backpack.list item to pak
        Actor acGiftList = GameController.Story.ActorMan.FindActorByObjectId(ActorId.A3DragonGiftList);
        // Checklist, quest assignment, nav icons and callback all go onto the one ssr, so they are
        // saved as one request.
        acGiftList.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

        // Assign quest.
        GameController.Story.QuestMan.AssignQuest(QuestId.DA3_CollectGifts, ssr);

        // Change quest nav icons to target
        SceneStateManager sceneStateMan = GameController.Story.SceneStateMan;
        SceneState sceneState = sceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
        // Swaps the giver icon for a target icon on the same nav point, navpoint75, which
        // OnQuestComplete later removes.
        sceneState.RemoveQuestNavIcon(
            QuestId.DA3_CollectGifts,
            QuestNavInfo.QuestIconType.QuestGiver,
            "navpoint75");

        sceneState.AddQuestNavIcon(QuestId.DA3_CollectGifts,
            QuestNavInfo.QuestIconType.QuestTarget,
            "navpoint75");
        ssr.Add(sceneState);

        // After the save, UpdateStates re-evaluates. With gifts now assigned, it picks Oneliners
        // only if DA3_Q is finished and instruments is already assigned; otherwise it picks
        // HasDialog.
        ssr.AddCallback(addListResult => { UpdateStates(); });
    }

    private void CreateTargetIfNeeded()
    {
        if (target != null)
            return;

        // The component goes on this same gameObject. Init gets the anchor transform and the
        // accepted gift kinds.
        target = gameObject.AddComponent<BackpackItemTarget>();
        Transform anchorTransform = GameObject.Find(TargetAnchorName).transform;
        target.Init(anchorTransform, AcceptableGifts);
    }

    /// <summary>
    /// Handles one handed gift. It takes the gift out of the backpack, completes quest conditions
    /// and queues the gift's relocation on ipp.ssr.
    /// </summary>
    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Update the backpack.
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

        QuestManager qm = GameController.Story.QuestMan;
        // The DragonGift quest should be completed if the Dragon Gift is returned.
        if (ipp.pickedItem.State.ObjectId == 322)
        {
            qm.CompleteCondition(QuestId.DA2_DragonGift, QuestConditions.DA2_DragonGift.GavePresent, ipp.ssr);

            Actor checklist = GameController.Story.ActorMan.FindActorByObjectId(ActorId.A3DragonGiftList);
            ActorState.EnsureItemOnChecklist(checklist, "%username%", ipp.ssr);
        }

        // Complete the matching quest condition and place the gift in the circus scene.
        Quest q = qm.GetQuest(QuestId.DA3_CollectGifts);
        // Lowercasing lets the switch match the item name regardless of case.
        string giftName = ipp.pickedItem.Name.ToLower();
        string conditionToComplete = string.Empty;
        // Each kind fills numbered slots in order. Example: a wrapped gift handed in after
        // wrappeddragongift0 is done takes wrappeddragongift1. Once every slot of a kind is done,
        // conditionToComplete stays empty.
        switch (giftName)
        {
            case "dragongift":
                if (q.HasUncompletedCondition("dragongift0"))
                    conditionToComplete = "dragongift0";
                else if (q.HasUncompletedCondition("dragongift1"))
                    conditionToComplete = "dragongift1";
                break;

            case "wrappeddragongift":
                if (q.HasUncompletedCondition("wrappeddragongift0"))
                    conditionToComplete = "wrappeddragongift0";
                else if (q.HasUncompletedCondition("wrappeddragongift1"))
                    conditionToComplete = "wrappeddragongift1";
                else if (q.HasUncompletedCondition("wrappeddragongift2"))
                    conditionToComplete = "wrappeddragongift2";
                break;

            case "wrappedovenmitts":
                if (q.HasUncompletedCondition("wrappedovenmitts0"))
                    conditionToComplete = "wrappedovenmitts0";
                break;

            default:
                // An unknown name is only logged; no condition completes and the gift stays where
                // it is.
                Debug.LogErrorFormat("Unknown gift was completed: {0}", giftName);
                break;
        }

        Actor giftToSet = ipp.pickedItem;
        // The completed slot name doubles as the gift's spawn point in the circus scene, so each
        // gift lands at its own slot.
        if (!string.IsNullOrEmpty(conditionToComplete))
        {
            q.CompleteCondition(conditionToComplete, ipp.ssr);
            giftToSet.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
            giftToSet.State.SpawnPoint = conditionToComplete;
            ipp.ssr.Add(giftToSet.State);
        }

        // Queued whether or not a slot matched, so the gift is re-initialised in the current scene
        // once the save finishes.
        ipp.ssr.AddCallback(result => { giftToSet.Init(GameController.Instance.CurrentScene); });
    }

    /// <summary>
    /// Assigns the instruments quest and updates its nav icons.
    /// </summary>
    private void SetupInstrumentQuest(StateSaveRequest ssr)
    {
        // Update scene states for the nav icons.
        SceneState sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);

        // Instruments giver icons are cleared from both nav points, and only navpoint69 gets the
        // target icon.
        sceneState.RemoveQuestNavIcon(QuestId.DA3_FetchInstruments,
            QuestNavInfo.QuestIconType.QuestGiver,
            "navpoint69");
        sceneState.RemoveQuestNavIcon(QuestId.DA3_FetchInstruments,
            QuestNavInfo.QuestIconType.QuestGiver,
            "navpoint75");
        sceneState.AddQuestNavIcon(
            QuestId.DA3_FetchInstruments,
            QuestNavInfo.QuestIconType.QuestTarget,
            "navpoint69");
        ssr.Add(sceneState);

        // Assign quest.
        GameController.Story.QuestMan.AssignQuest(QuestId.DA3_FetchInstruments, ssr);
    }
}

public class SBD_MadameQ_FlamingoGifts_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Active unconditionally; progression is gated by IsReadyForNextBehaviour.
    /// </summary>
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            QuestManager questMan = GameController.Story.QuestMan;
            return questMan.IsCompleted(QuestId.DA3_CollectGifts) &&
                   questMan.IsCompleted(QuestId.DA2_DragonGift) &&
                   questMan.IsAssigned(QuestId.DA3_FetchInstruments);
        }
    }

    public override void SetActiveStoryState()
    {
        // While active, Madame Q stands in the circus scene at QGiftsSpawn, running the behaviour
        // above.
        Actor.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
        Actor.State.SpawnPoint = "QGiftsSpawn";
        Actor.State.CurrentBehaviour = typeof(SBD_MadameQ_FlamingoGifts).Name;

        StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Clears dialog, behaviour state, loader and behaviour, then parks her in the office scene
        // at the Inspect spawn point.
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "Inspect";
        Actor.State.CurrentBehaviour = string.Empty;

        StateSaveRequest.SaveState(Actor.State);
    }
}
