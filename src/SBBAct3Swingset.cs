/*
 * Drives the swing set repair, where a Kahatsjoe and then six lianas are taken from the backpack
 * and recorded in the actor's state. DoInit pushes the saved counts to SquirrelSwingset, creates a
 * use target for the next needed item and chooses whether the swing animates. Each picked item is
 * removed from the backpack and counted in one StateSaveRequest. After that save, OnSwingUpdated
 * refreshes the visuals and the target, and the cycle repeats until both parts are applied.
 */
using Lornevel;
using Lornevel.Story;
using Action = System.Action;

public class SBBAct3Swingset : StoryBehaviour
{
	public static readonly int NbLianasRequired = 6;

	private BackpackItemTarget target;

	/// <summary>
	/// Static, so other code can check the repair without an instance; it reads the Swingset actor
	/// through ActorMan. For example, a stored appliedlianas of 5 gives false even with
	/// appliedkahatsjoe set.
	/// </summary>
	public static bool IsSwingsetFixed
	{
		get
		{
			var swingset =  GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Swingset);
			return (int) swingset.State.GetNumber("appliedlianas") == NbLianasRequired && 	swingset.State.GetBool("appliedkahatsjoe");
		}
	}
	protected override void DoInit()
	{
		SetRepairedItems();

		CreateTargetIfNeeded();
		PlaySwingsetAnim();
	}

	private void PlaySwingsetAnim()
	{
		SquirrelSwingset swingAnim = GetComponent<SquirrelSwingset>();
		// Animates while BA3_HelpSquirrels is completed but the BA3_MEnKHulp dialog has not
		// finished, or whenever BA3_CleanSeat is completed.
		var playAnimation = (GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpSquirrels) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_MEnKHulp))
							||  GameController.Story.QuestMan.IsCompleted(QuestId.BA3_CleanSeat);
		swingAnim.PlaySwingsetAnimation(playAnimation);
	}
	
	private void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		CreateTargetIfNeeded();
	}

	private void SetRepairedItems()
	{
		SquirrelSwingset swingAnim = GetComponent<SquirrelSwingset>();
		swingAnim.SetAppliedLianas((int) Actor.State.GetNumber("appliedlianas"));
		swingAnim.SetAppliedKahatsjoe(Actor.State.GetBool("appliedkahatsjoe"));
	}

	/// <summary>
	/// Nothing happens until BA3_HelpSquirrels is assigned. Any old target is replaced, and the
	/// Kahatsjoe is asked for before any liana. Once appliedlianas reaches NbLianasRequired, no
	/// target is created.
	/// </summary>
	private void CreateTargetIfNeeded()
	{
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_HelpSquirrels))
			return;

		if (target != null)
			Destroy(target);

		if (!Actor.State.GetBool("appliedkahatsjoe"))
		{
			target = gameObject.AddComponent<BackpackItemTarget>();
			target.showIconDistance = 6;
			target.Init(Info.UseIconAnchor, ActorId.Kahatsjoe);
		}
		else if (Actor.State.GetNumber("appliedlianas") < NbLianasRequired)
		{
			target= gameObject.AddComponent<BackpackItemTarget>();
			target.showIconDistance = 6;

			target.Init(Info.UseIconAnchor, ActorId.Liana);
		}
	}

	private void OnItemPicked(ItemPickedParams pickedParams)
	{
		Destroy(target);
		// The picked item's ObjectId decides which part is applied.
		if (pickedParams.pickedItem.State.ObjectId == (int) ActorId.Liana)
			AddLiana(pickedParams.pickedItem);
		if (pickedParams.pickedItem.State.ObjectId == (int) ActorId.Kahatsjoe)
			AddKahatsjoe(pickedParams.pickedItem);
	}

	private void AddLiana(Actor liana)
	{
		// Removing the liana and raising the count share one request, so both are saved together
		// before OnSwingUpdated runs. For example, a count of 2 becomes 3.
		var ssr = new StateSaveRequest(Actor.State);
		GameController.Story.BackPack.Remove(liana.Id, ssr);

		var appliedLianas = Actor.State.GetNumber("appliedlianas");
		Actor.State.SetNumber("appliedlianas", appliedLianas + 1);
		ssr.Execute(OnSwingUpdated);
	}

	private void AddKahatsjoe(Actor kahatsjoe)
	{
		var ssr = new StateSaveRequest(Actor.State);
		GameController.Story.BackPack.Remove(kahatsjoe.Id, ssr);

		Actor.State.SetBool("appliedkahatsjoe", true);
		ssr.Execute(OnKahatsjoeAdded);
	}

	/// <summary>
	/// Micky is told only when its ActorInstance exists, and the swing is refreshed either way.
	/// </summary>
	private void OnKahatsjoeAdded(StateSaveRequest obj)
	{
		var micky = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Micky);
		if (micky.ActorInstance != null)
			micky.ActorInstance.SendMessage("OnKahatsjoeOnSwing");
		OnSwingUpdated(obj);
	}

	private void OnSwingUpdated(StateSaveRequest obj)
	{
		SetRepairedItems();

		CreateTargetIfNeeded();
	}
}
