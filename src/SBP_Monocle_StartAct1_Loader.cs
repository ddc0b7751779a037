/// <summary>
/// Keeps Monocle at the Educa love spawn with no behaviour. It advances once the invention quest is
/// assigned and the TV pin-code landing flag is set.
/// </summary>
public class SBP_Monocle_StartAct1_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Monocle_AtGatePlanetapie_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA1_YourInvention) && SBP_TvPinCode_StartAct1.LandedOnPlanetapie; } }

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.EducaSceneName;
		Actor.State.SpawnPoint = "MonocleLoveSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
