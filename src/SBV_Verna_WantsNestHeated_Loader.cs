/*
 * Always active. Verna at VernaSpawn in the lava village is highlighted, and her click dialog
 * VA2_VernaGeeftMissieBlaasbalg assigns quest VA2_HeatNest with the ForceLoader evaluation method.
 * Readiness checks IsActive rather than IsAssigned on that quest, and SetNextStoryState records
 * SBV_Verna_WaitingForNestHeated_Loader and saves.
 */
using Lornevel.Story;

class SBV_Verna_WantsNestHeated_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsActive(QuestId.VA2_HeatNest);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";

        DefaultStoryBehaviourParameters behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.OnClickDialog = DialogNames.VA2_VernaGeeftMissieBlaasbalg;
        behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_HeatNest);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Verna_WaitingForNestHeated_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
