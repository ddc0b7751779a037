/*
 * Oculientje's number mission in Arcadia. It is active only while VA3_GetOwnPincode is assigned.
 * His dialog assigns VA3_GetNumber and forces a loader check, and the behaviour is set to the
 * number minigame. Once VA3_GetNumber is assigned, the loader switches to
 * SBV_Oculientje_WaitingForNumber_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Oculientje_GiveMissionGetNumber_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetOwnPincode); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetNumber);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ArcadiaSceneName;
        Actor.State.SpawnPoint = "OculientjeSpawn";

        // When inactive, he keeps his scene and spawn but gets no behaviour or dialog.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_OculientjePINCodeCijfer;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Forcing the loader after the dialog lets the newly assigned quest move him on straight
        // away.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_GetNumber);
        // The behaviour is set after ApplyBehaviourParameters, so the minigame behaviour is the
        // one stored in the state.
        Actor.State.CurrentBehaviour = typeof(SBV_Oculientje_NumberMinigame).Name;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Oculientje_WaitingForNumber_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
