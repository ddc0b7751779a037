using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader to read when player is in act3 and has found the Design Time Travel Machine.
/// Waiting for next act.
/// </summary>
public class SBP_Kosmon_FoundDesignTimeMachine_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// This stage only waits for the act to change; nothing inside act 3 moves Kosmon on.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 3;

    protected override string NextStoryStateLoader => "SBP_Kosmon_StartAct4_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "KosmonSpawn";

        // The use-icon item and its dialog let the player show the design to Kosmon as well as
        // clicking him.
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA3_KosmonOnClickDesignTimeTravelMachine;
        parameters.UseIconItem = ActorId.DesignTimeTravelMachine;
        parameters.OnItemDialog = DialogNames.PA3_KosmonUseIconDesignTimeTravelMachine;
    }
}
