/*
 * Active while HelpPrincessMonitor.AssociatedQuest is assigned. The princess waits at
 * PrinsesLiesjeSpawn in the waiting-for-crown behaviour. Using BrokenCrown on her plays
 * QA3_LiesjeUseIconKroontjeTerug, completes the HelpedPrincess condition of QA3_HelpPrincess and
 * forces a loader check. Once the associated quest is completed, the fix-crown mission loader is
 * stored and saved.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_PrinsesLiesje_WaitingForCrown_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory
        => GameController.Story.QuestMan.IsAssigned(HelpPrincessMonitor.AssociatedQuest);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(HelpPrincessMonitor.AssociatedQuest);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_LiesjeMissieReddenDone;
        parms.OnItemDialog = DialogNames.QA3_LiesjeUseIconKroontjeTerug;
        parms.UseIconItem = ActorId.BrokenCrown;
        parms.ActionsOnItem.SetConditionsToComplete(QuestId.QA3_HelpPrincess, QuestConditions.QA3_HelpPrincess.HelpedPrincess);
        parms.ForceLoaderOnItem = true;
        Actor.State.CurrentBehaviour = "SBQ_PrinsesLiesje_WaitingForCrown";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_GiveMissionFixCrown_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
