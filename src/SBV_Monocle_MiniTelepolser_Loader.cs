/*
 * Places Monocle in the corridor scene. While quest VA2_HelpMelvin is assigned and dialog
 * VA2_MonocleMinitelepolser is unfinished, Monocle is highlighted and opens that dialog on click.
 * Readiness follows the assignment of VA2_MakeAppleSauce, and SetNextStoryState records
 * SBV_Monocle_GiveMissionChooseColor_Loader as the next loader and saves.
 */
using Lornevel.Story;

public class SBV_Monocle_MiniTelepolser_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return
                GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpMelvin) &&
                !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_MonocleMinitelepolser);
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.VA2_MakeAppleSauce);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";

        // Scene and spawn point are set before this check, so Monocle keeps the same place when it
        // falls back to the idle behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SB_Monocle_Idle";
            return;
        }

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.HighlightOnStart = true;
        param.DisableHighlightOnDialog = true;
        param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        param.OnClickDialog = DialogNames.VA2_MonocleMinitelepolser;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Monocle_GiveMissionChooseColor_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
