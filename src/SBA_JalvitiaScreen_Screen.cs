/*
 * Runs a clickable screen whose triggering dialog and reward item come from actor state written by
 * its loader. The screen is highlighted and armed once that dialog is finished, either already at
 * init or when a DialogEnded message for it arrives. One click then disarms it, adds the reward
 * actor to the backpack through a state save request, executes the request and asks the actor to
 * re-check its loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_JalvitiaScreen_Screen : StoryBehaviour
{
	private string TriggeringDialog
	{
		get
		{
			return this.Actor.State.GetString(SBA_JalvitiaScreen_Screen.TriggerDialogProp);
		}
	}

	private ActorId TextMessage
	{
		get
		{
			// The stored double is truncated before the enum cast, so 2192.0 becomes 2192.
			return (ActorId)((int)this.Actor.State.GetNumber(SBA_JalvitiaScreen_Screen.TextMessageProp));
		}
	}

	protected override void DoInit()
	{
		if (GameController.Story.DialogMan.IsDialogFinished(this.TriggeringDialog))
		{
			this.ActivateScreen();
		}
		else
		{
			// Every DialogEnded message reaches OnDialogFinished, which ignores other dialogs; the
			// listener stays until the matching dialog ends or the object is destroyed.
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == this.TriggeringDialog)
		{
			this.ActivateScreen();
			// Removed after the first match so a replay of the same dialog cannot re-arm the
			// screen.
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
		}
	}

	private void ActivateScreen()
	{
		this.Actor.Highlighted = true;
		this._active = true;
	}

	protected override void OnClickInRange()
	{
		// Ignores clicks before the trigger dialog has finished and any click after the first.
		if (this._active)
		{
			this.Actor.Highlighted = false;
			this._active = false;
			StateSaveRequest stateSaveRequest = new StateSaveRequest();
			Actor actor = GameController.Story.ActorMan.FindActorByObjectId(this.TextMessage);
			actor.AddToBackPack(stateSaveRequest, AddToBackpackAcquireOption.WhenNew);
			// The request is executed before the loader check, so the check sees the message
			// already in the backpack.
			stateSaveRequest.Execute();
			this.Actor.ForceLoaderCheck();
		}
	}

	public static readonly string TriggerDialogProp = "TriggerDialog";

	public static readonly string TextMessageProp = "TextMessage";

	private bool _active;
}
