/*
 * Places the character playing in the arcade scene once the find-PIN quest is completed. When the
 * binoculars quest is completed he moves to the act-3 circus scene with the dancing behaviour, the
 * loader is cleared and the state is saved.
 */
using Lornevel.Story;

public class SBD_Sp0rn0s_PlayingInArcadia_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ArcadiaSceneName;
        Actor.State.SpawnPoint = "SpeurneusPlaying";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_PlayingInArcadia";
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
        Actor.State.SpawnPoint = "SpeurneusSpawn";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_Dancing";
        Actor.State.CurrentDialog = string.Empty;

        new StateSaveRequest(Actor.State, false).Execute();
    }
}
