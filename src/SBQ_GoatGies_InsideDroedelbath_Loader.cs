/// <summary>
/// Keeps GoatGies at GoatGiesDroedelbathSpawn in QuestieEdge while QA3_HelpGoatGies is not
/// completed. In that time it uses the mission-done dialog and the
/// SBQ_GoatGies_UseIconInsideDroedelbath behaviour. It never becomes ready.
/// </summary>
public class SBQ_GoatGies_InsideDroedelbath_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted( QuestId.QA3_HelpGoatGies ); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "GoatGiesDroedelbathSpawn";

        if( !ActiveInStory )
        {
            // Once the quest is completed, only the behaviour is cleared; the stored dialog stays
            // as it was.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        Actor.State.CurrentDialog = DialogNames.QA3_GeitGiesMissieDone;
        Actor.State.CurrentBehaviour = "SBQ_GoatGies_UseIconInsideDroedelbath";
    }

    public override void SetNextStoryState()
    {

    }
}
