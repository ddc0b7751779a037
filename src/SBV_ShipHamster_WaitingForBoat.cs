/// <summary>
/// Handles a bucket being used on the hamster. In one save request it clears his waiting flag,
/// paints the boat with the subclass colour and clears the mission flag on the subclass dialog.
/// After saving, it forces a loader check and refreshes the boat's colour.
/// </summary>
public class SBV_ShipHamster_WaitingForBoat : DefaultStoryBehaviour
{
	public const string paintedBoatAction = "PaintedBoat";

	public const string waiting = "waiting";
	public const string gaveMission = "gavemission";

	protected virtual string dialog { get { return string.Empty; } }
	protected virtual string color { get { return string.Empty; } }

	protected override void AfterItemPickedActions(Lornevel.Story.StateSaveRequest ssr, ItemPickedParams ipp)
	{
		Actions.PressedButtonAction(paintedBoatAction);

		Actor.State.SetBool(waiting, false);
		ssr.Add(Actor.State);

		var boat = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.ShipHamsterBoat);
		boat.State.SetString("color", color);

		var dialogState = GameController.Story.DialogMan.GetDialogState(dialog);

		dialogState.SetBool(gaveMission, false);

		ssr.Add(dialogState);
		ssr.Add(boat.State);

		ssr.AddCallback((p) =>
		{
			Actor.ForceLoaderCheck();
			boat.ActorInstance.gameObject.GetComponent<ShipHamsterBoat>().UpdateColor(false);
		});
	}
}
