/*
 * Sets the actor at the corridor door to accept the aquamarine amulet as a use item, with an item
 * dialog that removes the amulet from the backpack.
 */
using Lornevel.Story;

public class SBA_EtCeteraDoor_SpeurneusWantsAmulet_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_SpeurneusTestingAmulet_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		// Ready once the amulet is gone from the backpack, which the item action set below brings
		// about.
		get { return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.AquamarineAmulet); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnItemDialog = DialogNames.AA2_SpeurneusUseIconAquamarineAmulet;
		param.ActionsOnItem.AddItemToRemove(ActorId.AquamarineAmulet);
		param.UseIconItem = ActorId.AquamarineAmulet;
		param.ForceLoaderOnItem = true;
	}
}
