/*
 * Sets the sea lion at its scared spawn to wait for anemones. Clicking plays a dialog, and using
 * the anemone item is configured to complete the returned-sea-lion condition. The behaviour is the
 * custom waiting class. The loader is ready once the return quest is completed and names the
 * returned loader next.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_SeaLion_WaitingForAnemones_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_ReturnSeaLion);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		base.Actor.State.SpawnPoint = "SeaLionRocksScaredSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA1_SeaLionOnClickRemoveAnemones;
		defaultStoryBehaviourParameters.UseIconItem = ActorId.Anemone;
		defaultStoryBehaviourParameters.ForceLoaderOnItem = false;
		defaultStoryBehaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA1_ReturnSeaLion, QuestConditions.AA1_ReturnSeaLion.ReturnedSealion);
		// Matches the class name of SBA_SeaLion_WaitingForAnemones, which checks that 10 anemones
		// are held before running the item handling.
		base.Actor.State.CurrentBehaviour = "SBA_SeaLion_WaitingForAnemones";
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_SeaLion_Returned_Loader";
		}
	}
}
