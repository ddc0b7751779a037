/*
 * Keeps Sp0rn0s digging at SpawnPointSpeurneus in the lava village until quest VA2_DigTunnel is
 * completed, highlighted and opening dialog VA2_SpeurneusGatekeeper on click. Readiness needs both
 * the VA2_DigTunnel timelock to have passed and DigTunnelMonitor.VA2Completed to be true.
 * SetNextStoryState then records SBV_Sp0rn0s_TriggerCutsceneVA2_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Sp0rn0s_Digging_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get 
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA2_DigTunnel);
        }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get 
        {
            return 
                TimelockManager.Instance.IsTimelockPassed(TimeLockId.VA2_DigTunnel) &&
                DigTunnelMonitor.VA2Completed;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "SpawnPointSpeurneus";

        // Once the quest is completed, the behaviour name is emptied, so the digging behaviour and
        // click dialog are not set.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.VA2_SpeurneusGatekeeper;
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;

        Actor.State.CurrentBehaviour = nameof(SBV_Sp0rn0s_Digging);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Sp0rn0s_TriggerCutsceneVA2_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
