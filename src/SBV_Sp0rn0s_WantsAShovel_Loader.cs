/*
 * Keeps Sp0rn0s digging in the lava village, highlighted and opening VA2_SpeurneusGeeftMissieSchop
 * on click. That dialog assigns quest VA2_DigTunnel and uses the ForceLoader evaluation method.
 * Readiness is that assignment, and SetNextStoryState records SBV_Sp0rn0s_WaitingForShovel_Loader
 * and saves.
 */
using Lornevel.Story;

public class SBV_Sp0rn0s_WantsAShovel_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.VA2_DigTunnel);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "SpawnPointSpeurneus";

        DefaultStoryBehaviourParameters behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.VA2_SpeurneusGeeftMissieSchop;
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_DigTunnel);
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // At this stage VA2_SpeurneusUseIconSchop has not finished, so SBV_Sp0rn0s_Digging starts
        // the digging variant without a shovel.
        Actor.State.CurrentBehaviour = nameof(SBV_Sp0rn0s_Digging);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Sp0rn0s_WaitingForShovel_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
