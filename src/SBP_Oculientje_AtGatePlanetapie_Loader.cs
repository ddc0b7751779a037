/// <summary>
/// Makes the same choice as Monocle's gate loader: Oculientje stands in the corridor by the
/// Planetapie door until the find-Sara quest is assigned, and afterwards at her Educa love spawn.
/// She has no behaviour either way, and the loader advances once the act exceeds 1.
/// </summary>
public class SBP_Oculientje_AtGatePlanetapie_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Oculientje_StartAct2_Loader"; } }
	protected override bool   ActiveInStory        { get { return !QuestMan.IsAssigned(QuestId.PA1_FindSara); } }

	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 1; } }

	public override void SetActiveStoryState() {
		if (ActiveInStory) {
			Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
			Actor.State.SpawnPoint = "OculientjeAtPlanetapieDoor";
			Actor.State.CurrentBehaviour = string.Empty;
		}
		else {
			Actor.State.CurrentScene = GlobalNames.EducaSceneName;
			Actor.State.SpawnPoint = "EducaOculientjeLoveSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
