/*
 * Runs SBD_SadMonkey_UseIconPicture at SadMonkeySpawn in DierieAct1SceneName once quest
 * DA5_FindPIN is complete. When the binoculars are in the backpack, it writes the final idle state
 * directly.
 */
using Lornevel.Story;

public class SBD_SadMonkey_UseIconPicture_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct1SceneName;
        Actor.State.SpawnPoint = "SadMonkeySpawn";

        Actor.State.CurrentBehaviour = "SBD_SadMonkey_UseIconPicture";
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        // Instead of naming another loader, the next state sets SBD_SadMonkey_Idle and oneliner
        // group 1 itself, saved through StateSaveRequest.SaveState rather than an executed
        // request.
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentScene = GlobalNames.DierieAct1SceneName;
        Actor.State.SpawnPoint = "SadMonkeySpawn";

        // initiate monkey idle behaviour.
        Actor.State.CurrentBehaviour = "SBD_SadMonkey_Idle";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.OnelinerGroup = 1;

        StateSaveRequest.SaveState(Actor.State);
    }

    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN);
        }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Binoculars); } }
}
