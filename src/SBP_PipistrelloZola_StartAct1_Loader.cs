/// <summary>
/// Spawns Pipistrello Zola in Jangwa running the StartAct1 behaviour. It becomes ready when Zola's
/// actor state has the run-away flag set.
/// </summary>
public class SBP_PipistrelloZola_StartAct1_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_PipistrelloZola_FlownAway_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get {
			// Zola's actor must exist, since the lookup result is used directly.
			Lornevel.Story.Actor zola = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Zola);
			return zola.State.GetBool(SBP_Zola_StartAct1.RunAwayParameter);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint   = "PipistrelloZolaSpawn";
		Actor.State.CurrentBehaviour = "SBP_PipistrelloZola_StartAct1";
	}
}
