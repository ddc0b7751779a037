/*
 * Keeps Verna in the lava village running SBV_Verna_WaitingForPie until VA3_BakeFirePepperPie is
 * complete. The actor then moves to SBV_Verna_WaitingForGluestones_Loader and its state is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Verna_WaitingForPie_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Turns true when SBV_Verna_WaitingForPie completes the condition for a correct pie and
        // forces a loader check.
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_BakeFirePepperPie); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";
        Actor.State.CurrentBehaviour = "SBV_Verna_WaitingForPie";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Verna_WaitingForGluestones_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
