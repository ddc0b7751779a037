/*
 * Always-active loader for Kwat after the audio feedback. Clicking him plays VA3_KwatWalkmanInfo.
 * Once VA4_DistributeSugarBeans is assigned, the loader switches to
 * SBV_Kwat_WaitingForSugarBeans_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Kwat_AudioFeedback_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_DistributeSugarBeans); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTower;
        Actor.State.SpawnPoint = "KwatSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_KwatWalkmanInfo;
        // Kwat still runs SBV_Kwat_WaitingForListen, so a later play of the first tape is handled
        // the same way as before.
        Actor.State.CurrentBehaviour = typeof(SBV_Kwat_WaitingForListen).Name;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kwat_WaitingForSugarBeans_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
