/// <summary>
/// After its dialog, switches each of the five listed dream machine part actors to the
/// CollectibleItem behaviour. It adds their states to the dialog's save request, so they are saved
/// together with the dialog's other changes.
/// </summary>
public class SBP_Sara_GiveQuestMakeDreamMachine : DefaultStoryBehaviour
{
	private string[] _dreamMachineParts = new string[] { Lornevel.Story.InstanceIds.DreamMachineChimney, Lornevel.Story.InstanceIds.DreamMachinePump, Lornevel.Story.InstanceIds.DreamMachineHandles, Lornevel.Story.InstanceIds.DreamMachineMonitor, Lornevel.Story.InstanceIds.DreamMachineBed };

	protected override void AfterDialogActions(Lornevel.Story.DialogMessageArgs args)
	{
		base.AfterDialogActions(args);

		foreach (var objectInstanceId in _dreamMachineParts) {
			Lornevel.Story.Actor part = GameController.Story.ActorMan.GetActorByStateId(objectInstanceId);
			part.State.CurrentBehaviour = "CollectibleItem";
			args.ssr.Add(part.State, false);
		}
	}
}
