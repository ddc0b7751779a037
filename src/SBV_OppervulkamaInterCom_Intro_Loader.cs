/*
 * Places the intercom in the volcano scene and uses a different spawn point once VA5_TurnOnVulcano
 * is completed. The step gets no behaviour and never advances.
 */
using Lornevel.Story;

public class SBV_OppervulkamaInterCom_Intro_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieVolcano;
		Actor.State.SpawnPoint = ActiveInStory ? "IntercomSpawn" : "IntercomSpawnVolcanoOn";
		Actor.State.Prefab = "Intercom";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
