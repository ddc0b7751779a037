/*
 * Places Selma at the qulliq idle spawn in the ice world with the AA4_SelmaLookBehindDoors click
 * dialog while the player has no pelts. Once pelts are in the backpack, she keeps her spot but
 * loses the behaviour. Collecting pelts or assigning AA4_CatchThiefs forces a loader check, and
 * the chain moves to SBA_Selma_CatchThiefsAssigned_Loader once that quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Selma_WantsYouToLookBehindDoors_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Selma_CatchThiefsAssigned_Loader"; }
    }

    private void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA4_CatchThiefs)
        {
            Actor.ForceLoaderCheck();    
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA4_CatchThiefs); }
    }

    protected override bool ActiveInStory
    {
        // True until pelts are collected, which is why the item listener reacts only to
        // ActorId.Pelts.
        get { return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Pelts); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SelmaQulliqIdleSpawn";

        if (ActiveInStory)
        {
            var data = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            var dialogFinished = GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SelmaLookBehindDoors);
            // The highlight shows only until the dialog has finished once; after that, clicking
            // still plays it, just without the highlight.
            data.HighlightOnStart = !dialogFinished;
            data.DisableHighlightOnDialog = true;
            data.OnClickDialog = DialogNames.AA4_SelmaLookBehindDoors;
        }
        else
        {
            // With pelts held she stays at the same scene and spawn but has no behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.Pelts)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
