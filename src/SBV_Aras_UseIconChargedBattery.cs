/// <summary>
/// Lets Aras accept a battery from the backpack. Init attaches a BackpackItemTarget for the
/// battery. On a picked item, a battery with zero charge replays the current dialog. A charged one
/// removes the target, starts the accepting dialog and listens for its end. When that dialog ends,
/// the quest condition is completed and the battery is removed, and once the save request calls
/// back the loader is re-checked.
/// </summary>
public class SBV_Aras_UseIconChargedBattery : StoryBehaviour
{
	#region private fields

	private BackpackItemTarget target;
	/// <summary>
	/// Item id used both for the use-icon target and for the backpack lookup in OnItemPicked.
	/// </summary>
	private Lornevel.Story.ActorId UseIconItem = Lornevel.Story.ActorId.Battery;

	#endregion

	#region StoryBehaviour implementation

	protected override void DoInit()
	{
		CreateTargetIfNeeded();
	}

	void OnDestroy()
	{
		// Balances the subscription made in the charged branch of OnItemPicked, so a destroyed
		// behaviour gets no further dialog-end calls.
		Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}
    #endregion

    #region private methods
    private void CreateTargetIfNeeded()
	{
		// Keeps a repeated init from adding a second BackpackItemTarget component to the same
		// object.
		if (target != null)
			return;

		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, UseIconItem);
	}

	void OnItemPicked(ItemPickedParams ipp)
	{
		Lornevel.Story.Actor batteryActor = GameController.Story.BackPack.GetFirstActorByObjectId(UseIconItem);
		// Charge is stored as a number and truncated to int, so a charge of 0.5 becomes 0 and
		// takes the empty branch.
		int charge = (int) batteryActor.State.GetNumber("charge");
		if (charge == 0)
		{
            GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
        }
        else
        {
            // Removing the target here stops the battery from being offered again while the
            // accepting dialog plays.
            Destroy(target);
            GameController.Story.DialogMan.StartDialog(DialogNames.VA5_ArasUseIconOpgeladenBatterijen);
            Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }
	}

	void OnDialogFinished(Lornevel.Story.DialogMessageArgs args)
	{
		// Every ended dialog reaches this handler, so only the accepting dialog is acted on.
		if(args.dialog == DialogNames.VA5_ArasUseIconOpgeladenBatterijen)
		{
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA5_FixInventionAras, QuestConditions.VA5_FixInventionAras.FixedInventionAras, args.ssr);
            var battery = GameController.Story.BackPack.GetFirstActorByObjectId(Lornevel.Story.ActorId.Battery);
            GameController.Story.BackPack.Remove(battery.Id, args.ssr);
            // The loader check runs in the save request's callback, after the condition and the
            // battery removal queued on the same request.
            args.ssr.AddCallback(result =>
            {
                Actor.ForceLoaderCheck();
                // extra call om Aras te checken
            });
            Actions.PressedButtonAction("FixedNaftoflex");
        }
	}

	protected override void OnClickInRange()
	{
        // A plain click without an item replays whatever dialog the loader set as current.
        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
    }

	#endregion
}
