/// <summary>
/// Runs the build-up behaviour at the machine spawn until the make-dream-machine quest is
/// completed. On transition, it switches the actor's prefab and saves the state before the base
/// transition runs.
/// </summary>
public class SBP_PlanetapieDreamMachine_StartAct1_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_PlanetapieDreamMachine_UsedByAras_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA1_MakeDreamMachine); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "DreamMachine";
		Actor.State.CurrentBehaviour = "SBP_PlanetapieDreamMachine_StartAct1";
	}

	/// <summary>
	/// The prefab change is saved first, so the state the base transition continues from already
	/// has the new prefab.
	/// </summary>
	public override void SetNextStoryState() {
		Actor.State.Prefab = "PlanetapieDreamMachine";
		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);

		base.SetNextStoryState();
	}
}
