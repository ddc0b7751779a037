/*
 * Keeps the swarm at SwarmSpawn in the Boomenie entrance. Until BA1_TomteGeeftMissie is finished
 * it has the magenta behaviour and dialog, and after that both are cleared. It is never ready, and
 * SetNextStoryState does nothing.
 */
using Lornevel.Story;

public class SBB_Butterflies_MagentaDialog_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory { 
        get { return !GameController.Story.DialogMan.IsDialogFinished (DialogNames.BA1_TomteGeeftMissie); }
    }

    public override bool IsReadyForNextBehaviour { 
        get { return false; }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Butterflies_MagentaDialog" : string.Empty;
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA1_ZwermVlinderMagenta : string.Empty;
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = "SwarmSpawn";
    }

    public override void SetNextStoryState () {
    }
}
