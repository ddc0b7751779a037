/*
 * Moves a peacock actor through three states based on saved quest and dialog progress: sad until
 * the paint quest completes, then waiting to thank the player until the thank-you dialog finishes,
 * then done. Start switches off one-liners, adds the highlight and attaches the clarinet to the
 * head bone. It then waits for the story state, applies the current state, and only then
 * subscribes to dialog-end and quest-complete messages. SetState turns each state into highlight,
 * clarinet visibility and an animation trigger, and OnClick picks the dialog from it. Dialog
 * endings put glasses on sale, assign quests or hand over the clarinet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

public class Act3_FemalePeacockBehaviour : MonoBehaviour, IPointerClickHandler, IClonableBehaviour
{
    public GameObject clarinet;

    /// <summary>
    /// Listed in story order; UpdateState works out the value from quest and dialog state each time
    /// rather than loading a stored one.
    /// </summary>
    enum MyStates
    {
        SadAboutMale,
        WaitingToThankPlayer,
        AllDone,
    }

    private ActorHighlight highlight;
    private MyStates myState;

    protected IEnumerator Start()
    {
        // One-liners stay off until SetState reaches AllDone and turns them back on.
        GetComponent<ActorOneliners>().enabled = false;
        highlight = gameObject.AddComponent<ActorHighlight>();
        
        clarinet.transform.parent = GetComponent<ActorInfo>().HeadBone;
        clarinet.transform.ResetLocal();


        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        UpdateState();

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestFinished);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestFinished);
    }

    /// <summary>
    /// Any quest completion triggers a recheck, not only the paint quest.
    /// </summary>
    void OnQuestFinished(QuestMessageArgs args)
    {
        UpdateState();
    }

    void UpdateState()
    {
        QuestManager questMan = GameController.Story.QuestMan;

        if (!questMan.IsCompleted(QuestId.DA3_PaintPeacock))
        {
            SetState(MyStates.SadAboutMale);
        }
        else if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA3_RegenboogVerfDone))
        {
            SetState(MyStates.WaitingToThankPlayer);
        }
        else
        {
            SetState(MyStates.AllDone);
        }
    }

    void SetState(MyStates state)
    {
        Animator anim = GetComponent<Animator>();

        myState = state;
        switch (myState)
        {
            case MyStates.AllDone:
                highlight.enabled = false;
                clarinet.SetActive(false);
                anim.SetTrigger(gaveClarinetAnimTriggerName);
                GetComponent<ActorOneliners>().enabled = true;
                break;
            case MyStates.SadAboutMale:
                // Highlighted before the problem dialog is finished; after that the highlight
                // stays off until the paint quest completes.
                highlight.enabled = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA3_PauwenProbleem);
                clarinet.SetActive(true);
                anim.SetTrigger(playingClarinetAnimTriggerName);
                break;
            case MyStates.WaitingToThankPlayer:
                highlight.enabled = true;
                clarinet.SetActive(true);
                anim.SetTrigger(playingClarinetAnimTriggerName);
                break;
        }
    }

    void OnClick()
    {
        // Out-of-range clicks do nothing, and in AllDone no case matches, so no dialog starts.
        if (!GetComponent<ActorInfo>().PlayerIsInRange) return;

        DialogManager dialogMan = GameController.Story.DialogMan;
        switch (myState)
        {
            case MyStates.SadAboutMale:
                dialogMan.StartDialog(DialogNames.DA3_PauwenProbleem);
                break;
            case MyStates.WaitingToThankPlayer:
                dialogMan.StartDialog(DialogNames.DA3_RegenboogVerfDone);
                break;
        }
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        ActorManager actorMan = GameController.Story.ActorMan;
        QuestManager questMan = GameController.Story.QuestMan;

        // The first ending of the problem dialog puts the glasses on sale, swaps the giver nav
        // icon for a target icon and assigns the paint quest; a later ending assigns the rainbow
        // paint quest, but only if it is not assigned yet.
        if (args.dialog == DialogNames.DA3_PauwenProbleem && !questMan.IsAssigned(QuestId.DA3_PaintPeacock))
        {
            // join shop
            var p = actorMan.FindActorByObjectId(ActorId.RainbowGlasses);
            Shop glassesShop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
            glassesShop.SetForSale(p, args.ssr);

            // update nav icons
            var sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            if (sceneState.HasQuestNavIcon(QuestId.DA3_PaintPeacock, QuestNavInfo.QuestIconType.QuestGiver))
            {
                sceneState.RemoveQuestNavIcon(QuestId.DA3_PaintPeacock, QuestNavInfo.QuestIconType.QuestGiver, "navpoint34");
            }

            if (!sceneState.HasQuestNavIcon(QuestId.DA3_PaintPeacock, QuestNavInfo.QuestIconType.QuestTarget))
            {
                sceneState.AddQuestNavIcon(QuestId.DA3_PaintPeacock, QuestNavInfo.QuestIconType.QuestTarget, "navpoint32");
            }
            // The scene state with its nav icon changes is added to the same request as the quest
            // assignment.
            args.ssr.Add(sceneState, false);
            
            //assign quest
            questMan.AssignQuest(QuestId.DA3_PaintPeacock, args.ssr);
        }
        else if (args.dialog == DialogNames.DA3_PauwenProbleem && !questMan.IsAssigned(QuestId.DA3_MakeRainbowPaint))
        {
            questMan.AssignQuest(QuestId.DA3_MakeRainbowPaint, args.ssr);
        }
        
        if (args.dialog == DialogNames.DA3_RegenboogVerfDone)
        {
            // give clarinet
            const int clarinetActorId = 296;
            var clarin = actorMan.FindActorByObjectId(clarinetActorId);
            clarin.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
            
            // UpdateState runs from the request callback, after the clarinet hand-over recorded in
            // that request.
            args.ssr.AddCallback((result) =>
            {
                UpdateState();
            });
        }
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        // Only the clarinet reference is copied; the new component adds its own highlight and
        // works out its state in its own Start.
        var copy = obj.AddComponent<Act3_FemalePeacockBehaviour>();
        copy.clarinet = clarinet;
        return copy;
    }

    private static readonly string gaveClarinetAnimTriggerName = "Dancing";
    private static readonly string playingClarinetAnimTriggerName = "PlayingGhaita";
}
