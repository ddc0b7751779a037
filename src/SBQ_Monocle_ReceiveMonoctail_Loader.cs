/*
 * Loader that places the monocle in the corridor scene. It runs the monoctail behaviour only while
 * the help-Kwoet quest is assigned; otherwise the behaviour name is emptied. Completing that quest
 * hands over to the tower loader.
 */
using Lornevel.Story;

public class SBQ_Monocle_ReceiveMonoctail_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => GameController.Story.QuestMan.IsAssigned(QuestId.QA4_HelpKwoet);

    public override bool IsReadyForNextBehaviour =>
        GameController.Story.QuestMan.IsCompleted(QuestId.QA4_HelpKwoet);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";

        // Scene and spawn are written in both cases; only the behaviour name depends on the quest.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        Actor.State.CurrentBehaviour = "SBQ_Monocle_ReceiveMonoctail";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Monocle_InKwoetTower_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
