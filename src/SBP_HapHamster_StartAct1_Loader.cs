/*
 * Act one state for HapHamster: at the cooking spawn in the refectorium with no behaviour, ready
 * to advance once the act number is above one.
 */
using Lornevel.Story;

public class SBP_HapHamster_StartAct1_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_HapHamster_StartAct2_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
