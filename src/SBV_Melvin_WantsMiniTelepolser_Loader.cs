/*
 * Once VA2_SearchMelvin is completed, Melvin appears in the lava village, where clicking him plays
 * the mission dialog and assigns VA2_HelpMelvin. That assignment makes the loader ready, and the
 * waiting-for-telepolser loader is then saved.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_Melvin_WantsMiniTelepolser_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // The Melvin condition of the search quest is completed by Milo's behaviour after the
        // minigame is won.
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_SearchMelvin); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpMelvin); }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            // start state
            Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
            Actor.State.SpawnPoint = "MelvinSpawn";

            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.OnClickDialog = DialogNames.VA2_MelvinGeeftMissieMinitelepolser;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_HelpMelvin);
        }
        else
        {
            // start state
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Melvin_WaitingForTelepolser_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
