/*
 * Loader for the empty jacuzzi. It is always active, places the jacuzzi at the tower exterior
 * spawn, clears any current dialog and sets the empty behaviour. Once VA3_RefillJacuzzi is
 * completed, it moves to the refilled loader and saves.
 */
using Lornevel.Story;

public class SBV_Jacuzzi_Empty_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_RefillJacuzzi);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
        Actor.State.SpawnPoint = "JacuzziSpawn";
        // Clearing CurrentDialog leaves the jacuzzi without a dialog during this stage.
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBV_Jacuzzi_Empty";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Jacuzzi_Refilled_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
