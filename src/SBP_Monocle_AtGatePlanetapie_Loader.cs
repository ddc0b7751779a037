/// <summary>
/// Places Monocle in the corridor by the Planetapie door until the find-Sara quest is assigned, and
/// afterwards at the Educa love spawn. Neither branch sets a behaviour. The loader advances once
/// the act number passes 1.
/// </summary>
public class SBP_Monocle_AtGatePlanetapie_Loader : StoryBehaviourLoader
{
	protected override bool   ActiveInStory        { get { return !QuestMan.IsAssigned(QuestId.PA1_FindSara); } }
	protected override string NextStoryStateLoader { get { return "SBP_Monocle_StartAct2_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 1; } }

	public override void SetActiveStoryState()
	{
		if (ActiveInStory) {
			Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
			Actor.State.SpawnPoint = "MonocleAtPlanetapieDoor";
			Actor.State.CurrentBehaviour = string.Empty;
		}
		else {
			Actor.State.CurrentScene = GlobalNames.EducaSceneName;
			Actor.State.SpawnPoint = "MonocleLoveSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
