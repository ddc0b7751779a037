/// <summary>
/// Controls the always-active witch house stage at WitchHouseSpawn in QuestieEdge, with no
/// behaviour or dialog. Once the act passes 4, it switches to SBQ_WitchHouse_Melted_Loader and
/// saves.
/// </summary>
public class SBQ_WitchHouse_Normal_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "WitchHouseSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
		this.Actor.State.CurrentDialog = string.Empty;
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_WitchHouse_Melted_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
