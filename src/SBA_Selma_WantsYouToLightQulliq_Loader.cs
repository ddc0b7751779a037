/*
 * Decides whether Selma stands at the icebank idle spawn to hand out AA4_LightQulliq. She is
 * placed only once the player holds the qulliq or that quest is assigned; otherwise her scene,
 * spawn and behaviour are cleared. Collecting the qulliq or assigning AA4_LightQulliq forces a
 * loader check so her placement updates. The chain moves to the look-behind-doors loader once
 * AA4_FindArcticSuitSpeurneus is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Selma_WantsYouToLightQulliq_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Selma_WantsYouToLookBehindDoors_Loader"; }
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

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA4_FindArcticSuitSpeurneus); }
    }

    protected override bool ActiveInStory
    {
        // Either condition is enough, so she stays placed after the quest is assigned even if the
        // qulliq is no longer in the backpack.
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Qulliq) || QuestMan.IsAssigned(QuestId.AA4_LightQulliq); }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
            Actor.State.SpawnPoint = "SelmaIcebankIdleSpawn";

            var data = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            // The highlight shows only until AA4_SelmaGivesQuestLightQulliq has finished; the
            // click dialog stays set afterwards.
            data.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SelmaGivesQuestLightQulliq);
            data.DisableHighlightOnDialog = true;
            data.OnClickDialog = DialogNames.AA4_SelmaGivesQuestLightQulliq;
            data.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_LightQulliq);
            data.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.Qulliq)
        {
            Actor.ForceLoaderCheck();
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Covers the case where the quest is assigned while the qulliq is not in the backpack,
        // which the item listener would miss.
        if (args.quest.Id == (int)QuestId.AA4_LightQulliq)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
