/// <summary>
/// Shows the hamster with his boat once the lure quest is completed, and moves on to the
/// boat-colouring request once VA2_SpeurneusWachten has finished.
/// </summary>
public class SBV_ShipHamster_ComesWithHisBoat_Loader : SBV_ShipHamster_Base_Loader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_SpeurneusWachten); }
	}

	public override void SetActiveStoryState()
	{
		base.SetActiveStoryState();

		// Before the lure quest is done, he gets no behaviour and no spawn point, which overrides
		// the base placement.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			return;
		}
		
		Actor.State.CurrentBehaviour = "SBV_ShipHamster_ComesWithHisBoat";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_ShipHamster_WantsBoatColored_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
