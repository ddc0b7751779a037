/*
 * Always-active loader for Kosmon while the player fetches the letter. He keeps the same spot and
 * click dialog as when giving the mission. Once VA3_GetLetter is completed, the loader switches to
 * SBV_Kosmon_LostFireSuit_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Kosmon_WaitingTillPlayerHasLetter_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetLetter); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
        Actor.State.SpawnPoint = "KosmonGetLetterSpawn";

        // Unlike the mission loader, this one sets no highlight, no dialog actions and no forced
        // loader, so clicking only replays the dialog.
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_KosmonPINCodeLetter;
        parameters.HighlightOnStart = false;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kosmon_LostFireSuit_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }

}
