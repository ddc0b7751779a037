/*
 * Covers the wait for the seat to be cleaned. A click plays the current dialog until
 * SBB_Micky_CleaningCouch_Loader reports that cleaning has started, and after that only enables
 * the oneliners. While the component is enabled, completion of BA3_CleanSeat triggers a loader
 * check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Schrijfwijze_AskSquirrels : StoryBehaviour
{
    protected override void DoInit()
    {
    }

    void OnEnable()
    {
        // Tied to OnEnable and OnDisable, so a disabled component does not react to quest
        // completion.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComlete);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComlete);
    }

    void OnQuestComlete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.BA3_CleanSeat)
        {
            Actor.ForceLoaderCheck();
        }
    }

    protected override void OnClickInRange()
    {
        if (!SBB_Micky_CleaningCouch_Loader.StartedCleaning)
        {
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        }
        else
        {
            actorOneliners.enabled = true;
        }
    }
}
