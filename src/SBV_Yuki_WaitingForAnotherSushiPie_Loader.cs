/*
 * Always active. Places Yuki at SpawnPointYuki in the swamp with the
 * SBV_Yuki_WaitingForAnotherSushiPie behaviour and dialog VA2_YukiGeeftMissieTaart, which that
 * behaviour plays on click. Readiness is quest VA2_TakeCareOfTemperature being completed, and
 * SetNextStoryState records SBV_Yuki_WaitingForSugarBeans_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Yuki_WaitingForAnotherSushiPie_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.VA2_TakeCareOfTemperature);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointYuki";
        Actor.State.CurrentBehaviour = nameof(SBV_Yuki_WaitingForAnotherSushiPie);
        Actor.State.CurrentDialog = DialogNames.VA2_YukiGeeftMissieTaart;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Yuki_WaitingForSugarBeans_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
