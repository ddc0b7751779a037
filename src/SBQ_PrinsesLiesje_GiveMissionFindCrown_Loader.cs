/*
 * Shows the princess at the edge scene only once QA3_SavePrincess is completed and
 * HelpPrincessMonitor.AssociatedQuest is not yet assigned. Clicking her plays
 * QA3_LiesjeMissieReddenDone, which assigns that quest under the no-crown behaviour. Before the
 * rescue, scene and spawn are emptied. Because ActiveInStory depends on another quest finishing, a
 * completion listener re-initialises the actor when QA3_SavePrincess completes, so the condition
 * is evaluated again.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_PrinsesLiesje_GiveMissionFindCrown_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory
        => GameController.Story.QuestMan.IsCompleted(QuestId.QA3_SavePrincess)
            && !GameController.Story.QuestMan.IsAssigned(HelpPrincessMonitor.AssociatedQuest);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(HelpPrincessMonitor.AssociatedQuest);

    public override void SetActiveStoryState()
    {
        if (!ActiveInStory)
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            return;
        }
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.OnClickDialog = DialogNames.QA3_LiesjeMissieReddenDone;
        parms.ActionsOnDialog.AddQuestToAssign(HelpPrincessMonitor.AssociatedQuest);
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        Actor.State.CurrentBehaviour = "SBQ_PrinsesLiesje_NoCrown";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_WaitingForCrown_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }

    private void Awake()
    {
        // The handler is added in Awake and removed in OnDestroy, so it is registered exactly
        // while the component exists.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Ids are compared as ints, and every other completed quest is ignored.
        if (args.quest.Id == (int)QuestId.QA3_SavePrincess)
        {
            Actor.ForceInitialize();
        }
    }
}
