/// <summary>
/// Base for repeated colour requests: shows the highlighted hamster with a request dialog, and is
/// ready once the request behaviour sets his waiting flag.
/// </summary>
public class SBV_ShipHamster_WantsBoat_Loader : SBV_ShipHamster_Base_Loader
{
	protected virtual string onClickDialog { get { return string.Empty; } }
	protected virtual string behaviour { get { return string.Empty; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			var shipHamster = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.ShipHamster);

			return shipHamster.State.GetBool("waiting");
		}
	}

	public override void SetActiveStoryState()
	{
		base.SetActiveStoryState();

		var behaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.OnClickDialog = onClickDialog;

		Actor.State.CurrentBehaviour = behaviour;
	}

	public override void SetNextStoryState()
	{
		// Saves the request dialog's state, which holds the mission flag, before switching to the
		// next loader and saving the actor.
		var dialogState = GameController.Story.DialogMan.GetDialogState(onClickDialog);
		Lornevel.Story.StateSaveRequest.SaveState(dialogState);

		Actor.State.Loader = NextStoryStateLoader;

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);

	}
}
