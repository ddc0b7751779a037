/*
 * Loader that follows the scissors step: GoatGies stands highlighted at GoatGiesSpawn in
 * QuestieEdge and offers the second mission dialog on click. Once QA3_MakeDroedelbath is assigned
 * it becomes ready, then points the actor at SBQ_GoatGies_WaitingForDroedelbath_Loader and saves.
 */
using Lornevel.Story;

public class SBQ_GoatGies_GrowingGoatee_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned( QuestId.QA3_MakeDroedelbath ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "GoatGiesSpawn";

        var p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.OnClickDialog = DialogNames.QA3_GeitGiesGeeftMissieSik2;
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_GoatGies_WaitingForDroedelbath_Loader";
        StateSaveRequest.SaveState( Actor.State );
    }
}
