/// <summary>
/// Holds Oculientje at the Educa love spawn with no behaviour. It is ready once the invention quest
/// is assigned and the TV pin-code landing flag is set.
/// </summary>
public class SBP_Oculientje_StartAct1_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Oculientje_AtGatePlanetapie_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA1_YourInvention) && SBP_TvPinCode_StartAct1.LandedOnPlanetapie; } }

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.EducaSceneName;
		Actor.State.SpawnPoint = "EducaOculientjeLoveSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
