/*
 * Drives the tiger, whose reactions depend on the music box, instrument and gift quests.
 * UpdateState computes flags from quest progress and the saved gift flag, and SetState stores and
 * applies them: nav icon, music box target, highlight and the sleeping poses of the children.
 * Start first waits for InitializeBehaviour to load story state and fetch the animator, dialog
 * state and highlight, and only then subscribes to dialog and quest messages, so every later
 * UpdateState finds these set. Ending the tiger dialog can assign the music box quest or grant a
 * duplicated gift, and dropping the music box on the target exchanges it for the Contrabas actor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class Act3_TigerBehaviour : MonoBehaviour, IPointerClickHandler
{
    private static readonly float InteractionDistance = 3f;
    private static readonly string GavePresentStateName = "gavepresent";

    private static readonly string IdleAnimName = "Idle1";
    private static readonly string SleepingAnimName = "IdleSleeping1";

    /// <summary>
    /// Bit flags that can hold together, such as ChildrenSleeping | CanGiveGift after the music box
    /// quest while the gift is still owed.
    /// </summary>
    [Flags]
    private enum States
    {
        None = 0,
        CanAnounceMusicBoxQuest = (1 << 0),
        CanReceiveMusicBox      = (1 << 1),
        ChildrenSleeping        = (1 << 2),
        CanGiveGift             = (1 << 3)
    }
    
    /// <summary>
    /// Last flags stored by SetState and read through HasState.
    /// </summary>
    private States myState;

    public GameObject contrabas;

    /// <summary>
    /// Child tigers moved to sleeping poses once the music box quest is complete; inactive ones are
    /// skipped.
    /// </summary>
    public SleepingTigerData[] tiredChildren;

    public Transform targetAnchor;
    public Transform idleTransform;
    
    private ActorHighlight highlight;

    private DialogState dialogState;
    private BackpackItemTarget target;
    private Animator anim;
    private Dictionary<string, Texture2D> dialogParams;

    /// <summary>
    /// Local copy of the saved gavepresent flag. It turns true only after GivePresent's save
    /// completes, so a mismatch with the dialog state means the gift is still to be handed over.
    /// </summary>
    private bool gavePresent;

    private bool PlayerIsInRange
    {
        get
        {
            return Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) <= InteractionDistance;
        }
    }

    private IEnumerator Start()
    {
        dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
        // Listeners are added only after initialization, so OnDialogEnded and OnQuestUpdate never
        // see anim, highlight or dialogState unset.
        yield return StartCoroutine(InitializeBehaviour());

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
    
    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdate);
    }

    private IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        anim = gameObject.GetComponent<Animator>();
        dialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_Tijger);
        gavePresent = dialogState.GetBool(GavePresentStateName);
        highlight = gameObject.AddComponent<ActorHighlight>();

        UpdateState();
    }
    
    /// <summary>
    /// Rebuilds the flags from scratch. A completed music box quest gives ChildrenSleeping and
    /// suppresses the announce and receive flags. Otherwise announcing needs FetchInstruments
    /// active and MusicBox not yet assigned, and receiving needs MusicBox active. CanGiveGift is
    /// independent and needs CollectGifts active with no gift given.
    /// </summary>
    private void UpdateState()
    {
        QuestManager quests = GameController.Story.QuestMan;

        States state = States.None;

        if (quests.IsCompleted(QuestId.DA3_MusicBox))
        {
            state |= States.ChildrenSleeping;
        }
        else
        {
            if (quests.IsActive(QuestId.DA3_FetchInstruments) && !quests.IsAssigned(QuestId.DA3_MusicBox))
            {
                state |= States.CanAnounceMusicBoxQuest;
            }

            if (quests.IsActive(QuestId.DA3_MusicBox))
            {
                state |= States.CanReceiveMusicBox;
            }
        }

        if (quests.IsActive(QuestId.DA3_CollectGifts) && !gavePresent)
        {
            state |= States.CanGiveGift;
        }

        SetState(state);
    }
    
    /// <summary>
    /// Apart from the highlight, flags only add effects and clearing a flag undoes nothing here.
    /// Since this runs on every quest message and dialog end, the target and nav icon are guarded
    /// and the other steps set the same values again.
    /// </summary>
    private void SetState(States s)
    {
        myState = s;

        if (HasState(States.CanReceiveMusicBox))
            CreateTargetIfNeeded();

        if (HasState(States.CanAnounceMusicBoxQuest))
        {
            SceneState st = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            if (!st.HasQuestNavIcon(QuestId.DA3_MusicBox))
            {
                st.AddQuestNavIcon(QuestId.DA3_MusicBox, QuestNavInfo.QuestIconType.QuestGiver, "navpoint39");
            }
        }

        if (HasState(States.ChildrenSleeping))
        {
            // Awake idle while a gift is still owed, asleep otherwise.
            anim.SetTrigger((HasState(States.CanGiveGift)) ? IdleAnimName : SleepingAnimName);

            contrabas.SetActive(false);
            
            transform.position = idleTransform.position;
            transform.rotation = idleTransform.rotation;

            foreach (SleepingTigerData tiger in tiredChildren)
            {
                if (tiger.tiger.activeInHierarchy)
                {
                    tiger.tiger.transform.position = tiger.sleepTransform.position;
                    tiger.tiger.transform.rotation = tiger.sleepTransform.rotation;
                    tiger.tiger.GetComponent<Animator>().SetTrigger(SleepingAnimName);
                    tiger.tiger.GetComponent<RandomAnimationOffset>().animName = string.Empty;
                }
            }
        }

        // Highlighted only while a click can start something new: announcing the quest or giving
        // the gift.
        highlight.enabled = HasState(States.CanAnounceMusicBoxQuest) || HasState(States.CanGiveGift);
    }
    
    private void OnClick()
    {
        if (!PlayerIsInRange)
            return;

        // With only ChildrenSleeping set, or no flag, a click does nothing.
        if (HasState(States.CanGiveGift) || HasState(States.CanAnounceMusicBoxQuest) || HasState(States.CanReceiveMusicBox))
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Tijger, dialogParams);
        }
    }
    
    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Any other dialog ending refreshes the flags and stops here.
        if (args.dialog != DialogNames.DA3_Tijger)
        {
            UpdateState();
            return;
        }

        // Ending at node 18 turns the giver icon into a target icon and assigns the music box
        // quest in the dialog's save request.
        if (args.node == 18)
        {
            SceneState sc = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            sc.RemoveQuestNavIcon(QuestId.DA3_MusicBox, QuestNavInfo.QuestIconType.QuestGiver, "navpoint39");
            sc.AddQuestNavIcon(QuestId.DA3_MusicBox, QuestNavInfo.QuestIconType.QuestTarget, "navpoint39");
            GameController.Story.QuestMan.AssignQuest(QuestId.DA3_MusicBox, args.ssr);
        }

        if (args.node == 20)
        {
            // Ending at node 20 records the gift in the dialog state, which GivePresent then
            // saves.
            dialogState.SetBool(GavePresentStateName, true);
        }

        // The gift is granted once, because after GivePresent's save gavePresent turns true and
        // this check fails.
        if (dialogState.GetBool(GavePresentStateName) && !gavePresent)
        {
            GivePresent();
        }
    }
    
    /// <summary>
    /// Duplicates the DragonGift actor, puts the copy in the backpack, ensures the tiger entry on
    /// the gift checklist and saves all of it with the dialog state. The callback then clears
    /// CanGiveGift through UpdateState.
    /// </summary>
    private void GivePresent()
    {
        Actor present = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DragonGift);
        Actor dupe = GameController.Story.ActorMan.CreateDuplicate(present.Id, string.Empty, string.Empty, string.Empty);
        dupe.Init(MonoSingleton<GameController>.Instance.CurrentScene);

        var ssr = new StateSaveRequest();
        ssr.Add(dialogState as StoryState);
        dupe.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

        Actor list = GameController.Story.ActorMan.FindActorByObjectId(ActorId.A3DragonGiftList);
        ActorState.EnsureItemOnChecklist(list, "tiger", ssr);

        ssr.Execute(result =>
        {
            gavePresent = true;
            UpdateState();
        });
    }
    
    private void CreateTargetIfNeeded()
    {
        // Unity's overloaded equality makes a destroyed target compare equal to null, so a new one
        // can be made after OnItemPicked destroys it.
        if (target != null)
            return;
        
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(targetAnchor, ActorId.MusicBox);
    }

    /// <summary>
    /// Removes the music box from the backpack, adds the Contrabas actor, completes the delivery
    /// condition and removes the target nav icon, all in the pick's save request.
    /// </summary>
    private void OnItemPicked(ItemPickedParams ipp)
    {
        QuestManager quests = GameController.Story.QuestMan;
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        Actor inst = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Contrabas);
        inst.AddToBackPack(ipp.ssr, AddToBackpackAcquireOption.WhenNew);

        dialogState.SetBool("gaveinstrument", true);
        ipp.ssr.Add(dialogState);

        quests.CompleteCondition(QuestId.DA3_MusicBox, QuestConditions.DA3_MusicBox.DeliveredBox, ipp.ssr);

        var sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
        sceneState.RemoveQuestNavIcon(QuestId.DA3_MusicBox, QuestNavInfo.QuestIconType.QuestTarget, "navpoint39");
        ipp.ssr.Add(sceneState);

        // The target is destroyed and the follow-up dialog scheduled only when the save request
        // runs its callbacks.
        ipp.ssr.AddCallback(delegate(StateSaveRequest result)
        {
            Destroy(target);
            StartCoroutine(OnQuestComplete());
        });
    }

    /// <summary>
    /// The first loop needs the GUI to have opened at least once before the second can wait for it
    /// to close.
    /// </summary>
    private IEnumerator OnQuestComplete()
    {
        UIController ui = MonoSingleton<UIController>.Instance;
        while (!ui.GUIIsShowing)   // Wait until notification shows
            yield return null;

        while (ui.GUIIsShowing)   // Wait until notification has gone
            yield return null;

        GameController.Story.DialogMan.StartDialog(DialogNames.DA3_TijgerUseIcon, dialogParams);
    }

    private void OnQuestUpdate(QuestMessageArgs args)
    {
        UpdateState();
    }
    
    /// <summary>
    /// True only when every bit of the argument is set. With ChildrenSleeping | CanGiveGift stored,
    /// HasState(CanGiveGift) is true and HasState(CanReceiveMusicBox) false.
    /// </summary>
    private bool HasState(States stateToCheck)
    {
        return (myState & stateToCheck) == stateToCheck;
    }
}

/// <summary>
/// Pairs a child tiger with the pose it takes when asleep.
/// </summary>
[Serializable]
public class SleepingTigerData
{
    public GameObject tiger;
    public Transform sleepTransform;
}
