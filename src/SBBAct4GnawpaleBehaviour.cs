/*
 * Manages the use target for watering the gnaw pole, which is shown only after the
 * BA4_TEnCUseIconKnaagpaal dialog. Using a watering can that still has charges plays the watering
 * dialog and empties the can. When that dialog ends, the MakeNibblePale quest condition is
 * completed and the target is removed.
 */
using Lornevel;
using Lornevel.Story;

public class SBBAct4GnawpaleBehaviour : StoryBehaviour
{
	private BackpackItemTarget target;

	protected override void DoInit()
	{
		gameObject.SetActive(GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaal));

		if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaal) &&
		    !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_MakeNibblePale))
		{
			AddUseIcon();
		}
	}

	/// <summary>
	/// Registered in Awake and removed in OnDestroy rather than on enable, so the object still
	/// hears DialogEnded while DoInit keeps it inactive, and can reactivate itself.
	/// </summary>
	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}
	
	private void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA4_TEnCUseIconKnaagpaalEnWater)
		{
			GameController.Story.QuestMan.CompleteCondition(QuestId.BA4_MakeNibblePale, QuestConditions.BA4_MakeNibblePale.MadNibblePale, args.ssr);
			Destroy(target);
		}

		if (args.dialog == DialogNames.BA4_TEnCUseIconKnaagpaal)
		{
			gameObject.SetActive(true);
			AddUseIcon();
		}
	}

	private void AddUseIcon()
	{
		if (target != null) // If we already added BackpackItemTarget, then return
			return;
			
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, ActorId.WateringCan);
	}

	private void OnItemPicked(ItemPickedParams pickedParams)
	{
		var charges = pickedParams.pickedItem.State.GetNumber("charges");
		if (charges > 0)
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.BA4_TEnCUseIconKnaagpaalEnWater);
			// The emptied can's state joins the pick's save request, so it is stored with that
			// request.
			pickedParams.pickedItem.State.SetNumber("charges", 0);
			pickedParams.ssr.Add(pickedParams.pickedItem.State);
		}
		else
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.BA4_TEnCUseIconKnaagpaalZonderWater);
		}
	}
}
