/*
 * Hands out BA3_CleanPathway. Until the quest is assigned, the actor panics, stops turning its
 * head and is highlighted, and a click plays the current dialog. The end of that dialog calms the
 * actor and assigns the quest. After assignment, clicks play a feedback dialog instead. A
 * quest-completed listener, kept from Awake to OnDestroy, asks for a loader check when this quest
 * finishes.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Napea_CleanPathway : StoryBehaviour
{
    protected override void DoInit()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_CleanPathway))
        {
            GetComponent<Animator>().SetBool("Panic", true);
            GetComponent<NPCTurnHead>().enabled = false;
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_CleanPathway))
        {
            // The listener is added only before assignment; OnDialogFinished removes it when the
            // current dialog ends.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
            return;
        }

        // Once the quest is assigned, no listener is added, so this dialog has no follow-up here.
        GameController.Story.DialogMan.StartDialog(DialogNames.BA3_NapeaFeedbackBananen);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.State.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GetComponent<Animator>().SetBool("Panic", false);
        GetComponent<NPCTurnHead>().enabled = true;
        GameController.Story.QuestMan.AssignQuest(QuestId.BA3_CleanPathway, args.ssr, null);
        Actor.Highlighted = false;
    }

    void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so it covers the component's whole
        // lifetime.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // The quest Id is an int, so the enum is cast before comparing.
        if (args.quest.Id == (int)QuestId.BA3_CleanPathway)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
