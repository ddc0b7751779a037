/*
 * Always active. Places Sp0rn0s at SpeurneusIntroSpawn in the lava village with the
 * SBV_Sp0rn0s_IntroLavaVillage behaviour, and is ready once dialog VA2_SpeurneusWachten has
 * finished. SetNextStoryState records SBV_Sp0rn0s_WantsAShovel_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Sp0rn0s_IntroLavaVillage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => 
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_SpeurneusWachten);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "SpeurneusIntroSpawn";
        Actor.State.CurrentBehaviour = nameof(SBV_Sp0rn0s_IntroLavaVillage);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Sp0rn0s_WantsAShovel_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
