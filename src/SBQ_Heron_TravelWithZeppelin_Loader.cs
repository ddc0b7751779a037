/*
 * Heron loader that places the actor highlighted at HeronAtZeppelinSpawn in whichever of
 * QuestieEdge and QuestieLand is loaded, with the zeppelin dialog and behaviour. In any other
 * scene it returns without touching actor state. Completing QA1_FixRacket makes it ready, and it
 * then moves to SBQ_PartyPerson_DancingInDiningRoom_Loader and saves.
 */
using System.Linq;

public class SBQ_Heron_TravelWithZeppelin_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted( QuestId.QA1_FixRacket ); }
    }

    private string[] zeppelinScenes = new[] {GlobalNames.QuestieEdge, GlobalNames.QuestieLand};

    public override void SetActiveStoryState()
    {
        string currentScene = Lornevel.MonoSingleton< GameController >.Instance.CurrentScene;
        if(!zeppelinScenes.Contains(currentScene))
            return;

        Actor.State.CurrentScene = currentScene;
        Actor.State.SpawnPoint = "HeronAtZeppelinSpawn";

        var p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.HighlightOnStart = true;
        p.OnClickDialog = DialogNames.QA3_HeronTravelWithZeppelin;

        Actor.State.CurrentBehaviour = "SBQ_Heron_TravelWithZeppelin";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        Lornevel.Story.StateSaveRequest.SaveState( Actor.State );
    }
}
