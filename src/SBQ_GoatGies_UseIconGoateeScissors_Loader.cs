using Lornevel.Story;

/// <summary>
/// Loader for the first scissors use at the goat's normal spawn point.
/// </summary>
public class SBQ_GoatGies_UseIconGoateeScissors_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Advances once the scissors dialog has finished at least once.
        get { return GameController.Story.DialogMan.IsDialogFinished( DialogNames.QA3_GeitGiesUseIconSikkenschaar ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "GoatGiesSpawn";

        Actor.State.CurrentDialog = DialogNames.QA3_GeitGiesGeeftMissieSik;
        Actor.State.CurrentBehaviour = "SBQ_GoatGies_UseIconGoateeScissors";
    }

    public override void SetNextStoryState()
    {
        // Saved so the regrown goatee step survives a reload.
        Actor.State.Loader = "SBQ_GoatGies_GrowingGoatee_Loader";
        StateSaveRequest.SaveState( Actor.State );
    }
}
