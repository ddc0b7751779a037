/*
 * Sets and saves the actor's portrait on init before the default setup runs, and on click starts
 * the click dialog with the portraits from this object's DialogPortraitContainer.
 */
using Lornevel;
using Lornevel.Story;

public sealed class IntercomStoryBehaviour : DefaultStoryBehaviour
{
	static readonly string OppervulkamaPortrait = "Oppervulkama";

	protected override void DoInit()
	{

		Actor.State.SetString(AdditionalActorPortraits.PortraitProperty, OppervulkamaPortrait);
		StateSaveRequest.SaveState(Actor.State);
		base.DoInit();
	}

	protected override void OnClickInRange()
	{
		if (string.IsNullOrEmpty(Parameters.OnClickDialog) || Busy)
		{
			return;
		}

		SetBusy(true);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		var dpc = GetComponent<DialogPortraitContainer>();
		GameController.Story.DialogMan.StartDialog(Parameters.OnClickDialog, dpc.AsDictionary);
	}
}
