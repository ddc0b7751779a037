/// <summary>
/// Controls the kettle stage at WitchKettleOlokIsPopperSpawn in QuestieEdge, showing the
/// OlokIsPopper state through SBQ_WitchKettle_OlokIsPopper with the dialog cleared. Once the act
/// passes 3, it hands over to SBQ_WitchKettle_OlokIsPopperDone_Loader.
/// </summary>
public class SBQ_WitchKettle_OlokIsPopper_Loader : StoryBehaviourLoader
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
			// The threshold is 3 here and 4 in the Done stage, so each act boundary moves the
			// kettle one stage.
			return GameController.Story.CurrentAct > 3;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "WitchKettleOlokIsPopperSpawn";
		this.Actor.State.CurrentDialog = string.Empty;
		this.Actor.State.CurrentBehaviour = "SBQ_WitchKettle_OlokIsPopper";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_WitchKettle_OlokIsPopperDone_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
