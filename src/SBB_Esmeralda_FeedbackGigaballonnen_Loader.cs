/*
 * Esmeralda gets the feedback behaviour and dialog only while three things hold: the giga balloon
 * is not purchased, shop 118 does not contain it, and the BA1_GigaBalloons timelock has not
 * passed. Otherwise both are cleared, and she always stands at EsmeraldaSpawn. From act 2 on she
 * is ready, and the next state switches to the repair-shop loader and saves.
 */
using Lornevel.Story;
using Lornevel;

public class SBB_Esmeralda_FeedbackGigaballonnen_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory { 
        get {
            Actor giga = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.GigaBalloon);
            // All three must hold. For example, if the balloon is still listed in shop 118, the
            // behaviour is off even though it is unpurchased.
            return !giga.State.GetBool("ispurchased") && !GameController.Story.ShopMan.GetShop(118).ContainsActor(InstanceIds.GigaBalloon) && !TimelockManager.Instance.IsTimelockPassed (TimeLockId.BA1_GigaBalloons);
        }
    }

    public override bool IsReadyForNextBehaviour { 
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = "EsmeraldaSpawn";

        if (!ActiveInStory) {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }
        
        Actor.State.CurrentBehaviour = "SBB_Esmeralda_FeedbackGigaballonnen";
        Actor.State.CurrentDialog = DialogNames.BA1_EsmeraldaFeedbackGigaballonnen;
    }

    public override void SetNextStoryState () {
        Actor.State.Loader = "SBB_Esmeralda_RepairShop_Loader";
        Lornevel.Story.StateSaveRequest.SaveState (Actor.State);
    }
}
