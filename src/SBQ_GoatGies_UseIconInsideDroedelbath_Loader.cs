/// <summary>
/// Bath-step loader: GoatGies waits at GoatGiesDroedelbathSpawn in QuestieEdge with the
/// mission-done dialog and SBQ_GoatGies_UseIconInsideDroedelbath while QA3_HelpGoatGies is open.
/// Completing that quest makes the loader both inactive and ready. It then hands over to
/// SBQ_GoatGies_ChillingInDroedelbath_Loader and saves.
/// </summary>
public class SBQ_GoatGies_UseIconInsideDroedelbath_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted( QuestId.QA3_HelpGoatGies ); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted( QuestId.QA3_HelpGoatGies ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "GoatGiesDroedelbathSpawn";

        if( !ActiveInStory )
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        Actor.State.CurrentDialog = DialogNames.QA3_GeitGiesMissieDone;
        Actor.State.CurrentBehaviour = "SBQ_GoatGies_UseIconInsideDroedelbath";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_GoatGies_ChillingInDroedelbath_Loader";
        Lornevel.Story.StateSaveRequest.SaveState( Actor.State );
    }
}
