/*
 * Last loader in the jacuzzi chain. It is always active but never ready to advance, and it keeps
 * the actor at JacuzziSpawn in the tower exterior running the plain JacuzziStoryBehaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Jacuzzi_Refilled_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Because this is hard-coded false, the empty SetNextStoryState below is never needed.
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
        Actor.State.SpawnPoint = "JacuzziSpawn";
        // typeof(...).Name gives the class name as a string, the same form as the literal names
        // used in the other loaders.
        Actor.State.CurrentBehaviour = typeof(JacuzziStoryBehaviour).Name;
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {

    }
}
