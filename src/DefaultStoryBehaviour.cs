using Lornevel;
using Lornevel.Story;
using UnityEngine;

// This default story behaviour makes use of the default behaviour parameters, and has some logic
// to handle several common scenario's. It can handle behaviour as follows:
// - if an actor is highlighted and has a dialog, starting the dialog if the player clicks on it
// - perform certain actions (add actors to backpack, remove actors from backpack, start quests,
// update quests) when a dialog has ended
// - respond to his correct item if the player uses one of these items on him (optionally starting a
// dialog and/or performing certain actions)
public class DefaultStoryBehaviour : StoryBehaviour
{
	/// <summary>
	/// Kept between an item pick and the end of its dialog, so PostItemPicked can pass it on.
	/// </summary>
	ItemPickedParams _ipp;
	BackpackItemTarget _target;

	protected DefaultStoryBehaviourParameters Parameters { get; private set; }
	protected bool Busy { get; private set; }

	protected override void DoInit()
	{
		Parameters = GetParameters<DefaultStoryBehaviourParameters>();

		// Highlight is reset from parameters on every init.
		Actor.Highlighted = Parameters.HighlightOnStart;

		// One-liners are enabled only when no click dialog is set, so a click dialog takes
		// precedence.
		if (string.IsNullOrEmpty(Parameters.OnClickDialog) && actorOneliners != null)
		{
			actorOneliners.enabled = true;
		}

		SetBusy(false);
	}

	protected virtual void OnDestroy()
	{
		if (_target != null)
		{
			Destroy(_target);
		}

		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	/// <summary>
	/// While busy the item target is removed, so no item can be used during a dialog or pending
	/// save; it is recreated when idle.
	/// </summary>
	protected void SetBusy(bool value)
	{
		Busy = value;
		if (Busy && _target != null)
		{
			Destroy(_target);
			_target = null;
		}
		if (!Busy && Parameters.HasUseIconItems)
		{
			CreateTarget();
		}
	}

	void CreateTarget()
	{
		if (_target == null)
		{
			_target = gameObject.AddComponent<BackpackItemTarget>();
			_target.showIconDistance = Info.interactionDistance;
			_target.Init(Info.UseIconAnchor, Parameters.GetUseIconItems());
		}
	}

	protected override void OnClickInRange()
	{
		if (!string.IsNullOrEmpty(Parameters.OnClickDialog) && !Busy)
		{
			SetBusy(true);
			// The listener is added per click and removed on finish; OnDestroy also removes it in
			// case the dialog never ends.
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

			GameController.Story.DialogMan.StartDialog(Parameters.OnClickDialog);
		}
	}

	protected virtual void OnDialogFinished(DialogMessageArgs args)
	{
		// DialogEnded is broadcast for every dialog, so only this behaviour's click dialog is
		// handled.
		if (args.dialog != Parameters.OnClickDialog)
		{
			return;
		}

		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		// Clears the highlight only when the parameter is set; otherwise it stays as it was.
		Actor.Highlighted &= !Parameters.DisableHighlightOnDialog;
		Parameters.ActionsOnDialog.Execute(args.ssr);
		AfterDialogActions(args);
		// Busy is cleared and reevaluation happens only after the save request completes, so the
		// reload sees the saved state.
		args.ssr.AddCallback((r) =>
		{
			SetBusy(false);
			switch (Parameters.EvaluationMethodOnDialog)
			{
				case ActorEvaluationMethod.ForceLoader:
					ForceLoader();
					break;
				case ActorEvaluationMethod.ForceInitialize:
					Actor.ForceInitialize();
					break;
			}
		});
	}

	protected void ForceLoader()
	{
		if (Parameters.TeleportOnForceLoader)
		{
			// Stays busy through the teleport; the loader check runs when the teleport finishes.
			SetBusy(true);
			InitiateTeleport(Actor.ForceLoaderCheck);
		}
		else
		{
			Actor.ForceLoaderCheck();
		}
	}

	protected virtual void AfterDialogActions(DialogMessageArgs args)
	{
	}

	void OnItemPicked(ItemPickedParams ipp)
	{
		SetBusy(true);
		_ipp = ipp;
		// Without an item dialog the actions run immediately on the pick's save request.
		if (string.IsNullOrEmpty(Parameters.OnItemDialog))
		{
			PostItemPicked(ipp.ssr);
		}
		else
		{
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
			GameController.Story.DialogMan.StartDialog(Parameters.OnItemDialog);
		}
	}

	protected void PostItemPicked(StateSaveRequest ssr)
	{
		Parameters.ActionsOnItem.Execute(ssr);
		AfterItemPickedActions(ssr, _ipp);
        _ipp = null;
		// After saving, the use icon list is reset to the single None entry, which HasUseIconItems
		// treats as empty, so the item is accepted once.
		ssr.AddCallback((r) =>
		{
			Parameters.UseIconItem = ActorId.None;
			SetBusy(false);
			if (Parameters.ForceLoaderOnItem)
			{
				ForceLoader();
			}
		});
	}

	private void OnItemPickedDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == Parameters.OnItemDialog)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
			// Actions run on the dialog's save request rather than the one from the pick.
			_ipp.ssr = args.ssr;
			PostItemPicked(args.ssr);
		}
	}

	protected virtual void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
	}
}
