/// <summary>
/// First colour request: its dialog assigns the paint quest, and the loader is ready as soon as
/// that quest is assigned, then moves to the blue boat wait. The behaviour it uses is the blue
/// request, which also sets the waiting flag.
/// </summary>
public class SBV_ShipHamster_WantsBoatColored_Loader : SBV_ShipHamster_Base_Loader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster); }
	}
	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_PaintBoat); }
	}

	public override void SetActiveStoryState()
	{
		base.SetActiveStoryState();

		var behaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

		// The hamster gets no scene until the lure quest is completed.
		if (!ActiveInStory)
			Actor.State.CurrentScene = null;

		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.OnClickDialog = DialogNames.VA2_SchipHamsterGeeftMissieBlauw;
		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_PaintBoat);

		Actor.State.CurrentBehaviour = "SBV_ShipHamster_WantsBoatColoredBlue";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_ShipHamster_WaitingForBlueBoat_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
