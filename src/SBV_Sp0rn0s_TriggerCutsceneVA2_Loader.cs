/*
 * Always active. Places Sp0rn0s at SpawnPointSpeurneus in the lava village with the
 * SBV_Sp0rn0s_DiggingDone behaviour, which stops the digging, highlighted and opening dialog
 * VA2_SpeurneusIntroCutscene on click. Readiness depends on the story being past act 2, and
 * SetNextStoryState then records SBV_Sp0rn0s_WaitingForAras_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Sp0rn0s_TriggerCutsceneVA2_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 2;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "SpawnPointSpeurneus";

        DefaultStoryBehaviourParameters behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.OnClickDialog = DialogNames.VA2_SpeurneusIntroCutscene;
        Actor.State.CurrentBehaviour = nameof(SBV_Sp0rn0s_DiggingDone);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Sp0rn0s_WaitingForAras_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
