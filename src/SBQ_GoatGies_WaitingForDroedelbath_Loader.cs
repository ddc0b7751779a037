/*
 * Loader between the assignment and completion of QA3_MakeDroedelbath: GoatGies waits highlighted
 * at GoatGiesSpawn in QuestieEdge with the Droedelbad dialog on click. Once the quest is completed
 * it moves the actor to SBQ_GoatGies_UseIconInsideDroedelbath_Loader and saves.
 */
using Lornevel.Story;

public class SBQ_GoatGies_WaitingForDroedelbath_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted( QuestId.QA3_MakeDroedelbath ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "GoatGiesSpawn";

        var p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.OnClickDialog = DialogNames.QA3_GeitGiesDroedelbad;
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_GoatGies_UseIconInsideDroedelbath_Loader";
        StateSaveRequest.SaveState( Actor.State );
    }
}
