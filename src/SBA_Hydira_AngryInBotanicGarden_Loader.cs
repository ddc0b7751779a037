/// <summary>
/// Places the actor at HydiraBotanicFuriousSpawn in the cave scene with no behaviour until the
/// GetIngredientsAntidoteOnsen quest is assigned.
/// </summary>
public class SBA_Hydira_AngryInBotanicGarden_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Hydira_OutsideOfDecompressionChamber_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA2_GetIngredientsAntidoteOnsen); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "HydiraBotanicFuriousSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
