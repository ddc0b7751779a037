/// <summary>
/// While the frog travels in the backpack, scene, spawn point and behaviour are cleared so it is
/// not placed anywhere. Once VA5_FixLeverVulcano is completed it moves on to the Sibold meditation
/// loader.
/// </summary>
public class SBV_Frog_TravellingWithPlayer_Loader : StoryBehaviourLoader {

    protected override bool ActiveInStory {
        get {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixLeverVulcano);
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBV_Frog_MeditatingWithSibold_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

}
