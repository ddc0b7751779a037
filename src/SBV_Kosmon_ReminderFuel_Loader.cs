/*
 * Kosmon's fuel reminder in the corridor. It is active only after act 2 and until the
 * VA3_KosmonHerinneringBrandstof dialog has finished. For example, act 3 with the dialog unplayed
 * is active, while act 2 or an already finished dialog is not. Once VA3_GetOwnPincode is assigned,
 * it switches to SBV_Kosmon_GiveMissionGetLetter_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Kosmon_ReminderFuel_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.CurrentAct > 2 && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA3_KosmonHerinneringBrandstof); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetOwnPincode); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "KosmonReminderSpawn";

        // Scene and spawn point are set even when inactive; clearing the behaviour and dialog
        // leaves Kosmon idle there with nothing to click.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_KosmonHerinneringBrandstof;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Forcing a loader check after the dialog re-evaluates this loader at once, and finishing
        // the dialog also makes ActiveInStory false.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kosmon_GiveMissionGetLetter_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
