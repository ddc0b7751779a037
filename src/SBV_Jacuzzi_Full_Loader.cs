/*
 * Always-active loader for the full jacuzzi. It places the actor at JacuzziSpawn in the tower
 * exterior under SBV_Jacuzzi_Full. Once the "insertedcork" flag reads false, it switches to
 * SBV_Jacuzzi_UseIconCork_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Jacuzzi_Full_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return !Actor.State.GetBool("insertedcork"); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
        Actor.State.SpawnPoint = "JacuzziSpawn";
        // Clearing the dialog means clicking starts nothing by default; the behaviour handles the
        // cork click itself.
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBV_Jacuzzi_Full";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Jacuzzi_UseIconCork_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
