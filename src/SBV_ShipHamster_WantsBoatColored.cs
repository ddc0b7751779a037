/// <summary>
/// After the request dialog, sets the hamster's waiting flag and the dialog's mission flag and
/// saves both. It then forces his loader check so the waiting flag is read.
/// </summary>
public class SBV_ShipHamster_WantsBoatColored : DefaultStoryBehaviour
{
	protected virtual string dialog { get { return string.Empty; } }

	protected override void AfterDialogActions(Lornevel.Story.DialogMessageArgs args)
	{
		var shipHamster = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.ShipHamster);
		shipHamster.State.SetBool("waiting", true);
		var dialogState = GameController.Story.DialogMan.GetDialogState(dialog);
		dialogState.SetBool("gavemission", true);

		args.ssr.Add(dialogState);
		args.ssr.Add(shipHamster.State);

		args.ssr.AddCallback((s) => { shipHamster.ForceLoaderCheck(); });
	}
}
