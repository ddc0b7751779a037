/*
 * Keeps Memo idle on the Cosmic Mountain diving board with no behaviour, and moves to the
 * scared-to-swim loader once the recover-harp-from-Hydira quest is completed.
 */
using Lornevel.Story;

public class SBA_Memo_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Memo_IsScaredToSwim_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		this.Actor.State.SpawnPoint = "MemoDivingBoardIdleSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
