/*
 * Loader for the intercom while Aras waits to be freed. Until VA3_FreeAras completes, it keeps the
 * intercom at the crash site with the same dialog but no highlight. After completion it leaves the
 * actor with no scene. Past act 4 it moves on to the next intercom loader.
 */
using Lornevel.Story;

public class SBV_ArasIntercom_WaitingTillBeingFreed_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA3_FreeAras); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 4;
        }
    }

    public override void SetActiveStoryState()
    {
        // Once the quest is completed, an empty scene and spawn point leave the actor placed
        // nowhere, and returning early skips the behaviour parameters.
        if (!ActiveInStory)
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            return;
        }

        Actor.State.SpawnPoint = "ArasIntercomSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;

        DefaultStoryBehaviourParameters bp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        bp.OnClickDialog = DialogNames.VA3_ArasGeeftMissieBevrijden;
        bp.HighlightOnStart = false;
        // The first stage's behaviour class is reused, so its QuestCompleted listener still
        // destroys the intercom object here.
        bp.State.CurrentBehaviour = "SBV_ArasIntercom_GiveMissionFreeAras";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_OppervulkamaInterCom_Intro_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
