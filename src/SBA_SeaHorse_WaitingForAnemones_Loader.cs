/*
 * Keeps the sea horse at its scared spawn in the abyss with an empty behaviour name until the
 * return-sea-lion quest is completed, then names the sea horse returned loader as next.
 */
using Lornevel.Story;

public class SBA_SeaHorse_WaitingForAnemones_Loader : StoryBehaviourLoader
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
		base.Actor.State.SpawnPoint = "SeaHorseRocksScaredSpawn";
		base.Actor.State.CurrentBehaviour = string.Empty;
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_SeaHorse_Returned_Loader";
		}
	}
}
