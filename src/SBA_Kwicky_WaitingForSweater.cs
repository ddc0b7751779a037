/*
 * Lets the player hand sweaters to the actor through a backpack item target anchored at the use
 * icon. A click plays a feedback dialog. Picking the sweater item counts the backpack and plays
 * either a success dialog or a not-enough dialog. While a dialog runs, the behaviour is busy and
 * the target is destroyed; it is rebuilt when the dialog ends. After success, sweaters are removed
 * instead, quests are updated and a loader check is forced.
 */
using Lornevel.Story;
using Lornevel;
using UnityEngine;
using System.Linq;

public class SBA_Kwicky_WaitingForSweater : StoryBehaviour
{
	/// <summary>
	/// Number of sweaters required; the backpack count is compared against this value, and exactly
	/// this many are removed on success.
	/// </summary>
	const int neededAmount = 2;

	BackpackItemTarget _target;
	/// <summary>
	/// True while a dialog started here is running; it blocks repeat clicks, and while it is set no
	/// item target exists.
	/// </summary>
	bool _busy;

	#region Virtual & override functions

	protected override void DoInit()
	{
		GetComponent<SquirrelSweaterBehaviour>().HideChocolateSpots();
		CreateTarget();
	}

	#endregion

	#region Other functions

	void CreateTarget()
	{
		_target = gameObject.AddComponent<BackpackItemTarget>();
		_target.showIconDistance = Info.interactionDistance;
		_target.Init(Info.UseIconAnchor, ActorId.Sweater);
	}

	#endregion

	#region Event functions
	/// <summary>
	/// Subscribes before starting the dialog so that its end is caught and busy is cleared.
	/// </summary>
	protected override void OnClickInRange()
	{
		if (!_busy)
		{
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
			GameController.Story.DialogMan.StartDialog(DialogNames.AA4_KwickyOnClickSweaters);

			SetBusy(true);
		}
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA4_KwickyOnClickSweaters)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
			SetBusy(false);
		}
	}

	void OnItemPicked(ItemPickedParams pickedParams)
	{
		BackPack bp = GameController.Story.BackPack;
		// Example: with one sweater in the backpack, 1 >= 2 is false, so the not-enough dialog
		// plays and the target is rebuilt afterwards.
		bool hasEnough = (bp.GetActorsWithObjectId(ActorId.Sweater).Count() >= neededAmount);

		SetBusy(true);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogSweaterFinished);
		if (hasEnough)
			GameController.Story.DialogMan.StartDialog(DialogNames.AA4_KwickyUseIconSweaters);
		else
			GameController.Story.DialogMan.StartDialog(DialogNames.AA4_KwickyFeedbackSweaters);
	}


	/// <summary>
	/// Busy destroys the target so no item can be used during a dialog. Not busy always adds a
	/// fresh target component.
	/// </summary>
	void SetBusy(bool busy)
	{
		_busy = busy;
		if (busy)
		{
			if (_target != null)
			{
				Destroy(_target);
				_target = null;
			}
		}
		else
		{
			CreateTarget();
		}
	}

	void OnDialogSweaterFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA4_KwickyUseIconSweaters)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogSweaterFinished);

			//give sweaters
			BackPack bp = GameController.Story.BackPack;
			Actor[] sweaters = bp.GetActorsWithObjectId(ActorId.Sweater).ToArray();
			// Recounts when the dialog ends. On a shortfall it logs an error and returns, leaving
			// the behaviour busy with no target.
			if (sweaters.Length < neededAmount)
			{
				Debug.LogError(string.Format("You need to handin {0} of the item {1}, but backpack only has {2}", neededAmount, ActorId.Sweater, sweaters.Length));
				return;
			}

			// Removes the first neededAmount sweaters found, passing the dialog's save request
			// along.
			for (int i = 0; i < neededAmount; ++i)
				bp.Remove(sweaters[i].Id, args.ssr);

			QuestManager qm = GameController.Story.QuestMan;
			qm.AssignQuest(QuestId.AA4_GetMickyAndKwickyHome, args.ssr, null);
			qm.CompleteCondition(QuestId.AA4_StopMeltingIce, QuestConditions.AA4_StopMeltingIce.Stopped, args.ssr);

			Actor.ForceLoaderCheck();
		}
		else if (args.dialog == DialogNames.AA4_KwickyFeedbackSweaters)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogSweaterFinished);
			SetBusy(false);
		}
	}
	#endregion
}
