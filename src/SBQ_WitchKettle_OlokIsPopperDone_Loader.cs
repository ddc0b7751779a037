/// <summary>
/// Controls the kettle stage after the OlokIsPopper brew. It keeps the kettle at
/// WitchKettleOlokIsPopperSpawn in QuestieEdge with the SBQ_WitchKettle_Empty behaviour. After the
/// act passes 4, it moves to SBQ_WitchKettle_ChocolateCement_Loader and saves.
/// </summary>
public class SBQ_WitchKettle_OlokIsPopperDone_Loader : StoryBehaviourLoader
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
		this.Actor.State.SpawnPoint = "WitchKettleOlokIsPopperSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
		// The last assignment wins, so the kettle shows the Empty state.
		this.Actor.State.CurrentBehaviour = "SBQ_WitchKettle_Empty";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_WitchKettle_ChocolateCement_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
