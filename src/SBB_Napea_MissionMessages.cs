/*
 * Has Napea hand out the search-message errand. Clicking her plays her current dialog. When it
 * ends, the player gets NbMessagesToGive new SearchMessage actors and the MessagesList, the
 * BA5_SpreadSearchMessage quest is assigned, and once the save request calls back a loader check
 * runs.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Napea_MissionMessages : StoryBehaviour 
{
    /// <summary>
    /// This is how many SearchMessage copies are created, one per loop pass.
    /// </summary>
    public static readonly int NbMessagesToGive = 8;

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;

        // The MessagesList check keeps a second playthrough of the dialog from handing out the
        // items again.
        if (!GameController.Story.BackPack.ContainsActor(InstanceIds.MessagesList))
        {
            GiveItemsToPlayer(args.ssr);
        }
    }

    void GiveItemsToPlayer(StateSaveRequest ssr)
    {
        ActorManager actorMgr = GameController.Story.ActorMan;
        // The actor found by object id serves as a template, and each loop pass makes a new actor
        // from it.
        Actor searchMessageTemplate = actorMgr.FindActorByObjectId(ActorId.SearchMessage);

        for (int i = 0; i < NbMessagesToGive; ++i)
        {
            var messageActor = actorMgr.CreateNewActor(searchMessageTemplate);
            messageActor.AddToBackPack(ssr);
        }

        Actor receivedListOfMessages = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.MessagesList);
        receivedListOfMessages.AddToBackPack(ssr);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA5_SpreadSearchMessage, ssr);

        // By the time this callback is registered, the quest assignment is in the request, so the
        // loader check can find the quest assigned and move on.
        ssr.AddCallback(result =>
        {
            Actor.ForceLoaderCheck();
        });
    }
}
