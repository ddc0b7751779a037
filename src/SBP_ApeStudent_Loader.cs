/// <summary>
/// Picks the actor's prefab and spawn point from string values stored in its state. It reads the
/// frozen keys until PA2_DismantleTimeThermosOne is completed; for example, the prefab then comes
/// from "frozenprefab". It never hands over.
/// </summary>
public class SBP_ApeStudent_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour => false;

	private bool IsFrozen => !QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);

	private string FrozenPrefab => Actor.State.GetString("frozenprefab");

	private string UnfrozenPrefab => Actor.State.GetString("unfrozenprefab");

	private string FrozenSpawn => Actor.State.GetString("frozenspawn");

	private string UnfrozenSpawn => Actor.State.GetString("unfrozenspawn");

	public override void SetActiveStoryState()
	{
		Actor.State.Prefab = (IsFrozen ? FrozenPrefab : UnfrozenPrefab);
		Actor.State.SpawnPoint = (IsFrozen ? FrozenSpawn : UnfrozenSpawn);
	}
}
