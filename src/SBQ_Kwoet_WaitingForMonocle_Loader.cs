/*
 * Kwoet idles at his pre-cutscene spawn with only the mission dialog on click, HighlightOnStart
 * left unset, until the help quest is completed; then SBQ_Kwoet_PluggingInMonocle_Loader takes
 * over at the same spawn.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Kwoet_WaitingForMonocle_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_HelpKwoet); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "KwoetBeforeCutscene";

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        p.OnClickDialog = DialogNames.QA4_KwoetGeeftMissieMonocle;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kwoet_PluggingInMonocle_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
