/// <summary>
/// Parks the actor at VeiliGeitKabinetDeskIdleSpawn in the aquatic lab scene with no behaviour, and
/// always reports not ready.
/// </summary>
public class SBA_VeiliGeit_StartAct5_Loader : StoryBehaviourLoader {
    public override bool IsReadyForNextBehaviour { 
        get { return false; }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
