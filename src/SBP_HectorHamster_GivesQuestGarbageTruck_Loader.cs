/*
 * Sets up dialog actions that give oil and assign the garbage truck quest. It then sets the
 * behaviour to the subclass that can launch the minigame from node 31. Once the quest is assigned,
 * the minigame loader follows.
 */
using Lornevel.Story;

public class SBP_HectorHamster_GivesQuestGarbageTruck_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_GarbageTruck);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_HectorHamster_GarbageTruckMinigame_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "HectorHamsterOilOnFireSpawn";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.OnClickDialog = DialogNames.PA3_HectorGivesQuestGarbageTruck;
		parameters.ActionsOnDialog.AddItemToGive(ActorId.Oil, true, true);
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_GarbageTruck);

		Actor.State.CurrentBehaviour = "SBP_HectorHamster_GivesQuestGarbageTruck";
	}
}
