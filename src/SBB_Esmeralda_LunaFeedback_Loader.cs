/*
 * Loader for Esmeralda's feedback phase at EsmeraldaSpawn in the entrance scene. Until the
 * BA2_LunaMagnifyingGlass timelock has passed, it sets the feedback behaviour and dialog; after
 * that, both are set to empty strings.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Esmeralda_LunaFeedback_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get {
            return !MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.BA2_LunaMagnifyingGlass);
        }
    }

    public override bool IsReadyForNextBehaviour {
        // Act 3 gives false and act 4 gives true, which hands over to the lost-earring loader.
        get { return GameController.Story.CurrentAct > 3; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = "EsmeraldaSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Esmeralda_LunaFeedback" : string.Empty;
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA2_EsmeraldaFeedbackLunaloep : string.Empty;
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Esmeralda_LostEarring_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
