/*
 * Always-active loader for Madame Q while the player works on the PIN code. Clicking her starts
 * VA3_MQFeedbackPINCode. Once VA3_GetOwnPincode is completed, the loader switches to
 * SBV_MadameQ_WaitingOnFireProofSuit_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_MadameQ_WaitingTillPlayerHasPincode_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetOwnPincode); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQPincodeSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_MQFeedbackPINCode;
        // The behaviour name is set after ApplyBehaviourParameters, so this is the behaviour that
        // ends up in the state.
        Actor.State.CurrentBehaviour = typeof(SBV_MadameQ_WaitingTillPlayerHasPincode).Name;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WaitingOnFireProofSuit_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
