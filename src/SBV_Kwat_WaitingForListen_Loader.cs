/*
 * Always-active loader for Kwat after the charged walkman has been shown to him. Clicking him
 * replays VA3_KwatUseIconWelOpgeladen while the behaviour waits for the tape. Once VA3_FindAudio
 * is assigned, the loader switches to SBV_Kwat_AudioFeedback_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Kwat_WaitingForListen_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_FindAudio); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTower;
        Actor.State.SpawnPoint = "KwatSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_KwatUseIconWelOpgeladen;
        // The behaviour is set after ApplyBehaviourParameters, so this name is the one stored in
        // the state.
        Actor.State.CurrentBehaviour = typeof(SBV_Kwat_WaitingForListen).Name;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kwat_AudioFeedback_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
