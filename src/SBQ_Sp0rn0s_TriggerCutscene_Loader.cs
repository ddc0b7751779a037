/*
 * Keeps the actor at the Biblia research spawn with the researching dialog and the
 * cutscene-trigger behaviour until act four is finished. It then moves the actor to the solution
 * loader and saves its state.
 */
using Lornevel.Story;

public class SBQ_Sp0rn0s_TriggerCutscene_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    /// <summary>
    /// Finishing act 4 raises CurrentAct past 4, which is the handover condition.
    /// </summary>
    public override bool IsReadyForNextBehaviour =>
        GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
        Actor.State.SpawnPoint = "SpeurneusResearchSpawn";
        Actor.State.CurrentDialog = DialogNames.QA4_SpeurneusResearching;
        Actor.State.CurrentBehaviour = nameof(SBQ_Sp0rn0s_TriggerCutscene);
    }

    public override void SetNextStoryState()
    {
        // The loader is named by a plain string, so renaming that class will not update this
        // value.
        Actor.State.Loader = "SBQ_Sp0rn0s_GiveSolutionStep1_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
