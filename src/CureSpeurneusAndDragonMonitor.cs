/*
 * Tracks the quest to cure Speurneus and the dragon. It shows the elixir machine as quest target
 * while the quest is active, and prompts loader checks on Napea and Kosmon when the elixir or the
 * quest completes. In act 5 and later, once a given dialog has finished, it tops up Reason Leaves
 * to two, counting those already in the machine or backpack. Assignment and completion handlers
 * remove their own listener once their quest event arrives.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;


public class CureSpeurneusAndDragonMonitor : QuestMonitor
{
	public CureSpeurneusAndDragonMonitor()
		: base()
	{
		
	}

	private static readonly int amountOfReasonLeavesNeeded = 2;
	private static readonly QuestId AssociatedQuest = QuestId.BA1_CureSpeurneusAndDragon;

	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
	}

	/// <summary>
	/// Quest completion and backpack changes are always watched. The assignment listener is added
	/// only while the quest is unassigned; otherwise the machine icon and the leaf check are
	/// applied now.
	/// </summary>
	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);

		if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}
		else
		{
			var state = SBB_ElixirMachine.GetCurrentState();
			// The machine is only marked as target while it waits for ingredients.
			if (state == SBB_ElixirMachine.State.WaitingForIngredients)
			{
				GameController.Story.ActorMan.GetActorByStateId(InstanceIds.ElixirMachine).State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			}
			CheckReasonLeaves();
		}
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	/// <summary>
	/// Once the Life Elixir is in the backpack, Napea is made to recheck its loader.
	/// </summary>
	private void OnBackpackChanged()
	{
		var backpack = GameController.Story.BackPack;
		if (backpack.ContainsActorByObjectId(ActorId.LifeElixir))
		{
			var napea = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Napea);
			napea.ForceLoaderCheck();
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			// The listener is removed after the first matching completion, so Kosmon's loader
			// check runs once per session.
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

			var kosmo = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Kosmon);
			kosmo.ForceLoaderCheck();
		}
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			GameController.Story.ActorMan.GetActorByStateId(InstanceIds.ElixirMachine).State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}
	}

	/// <summary>
	/// Counts Reason Leaves in the machine's elixiritems array and in the backpack, and gives only
	/// the shortfall to reach amountOfReasonLeavesNeeded. For example, 0 in the machine and 1 in
	/// the backpack gives 1; 2 in the machine gives none.
	/// </summary>
	private void CheckReasonLeaves()
	{
		if (GameController.Story.CurrentAct < 5)
		{
			return;
		}
		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_SchrijfwijzeUseIconRedebladeren))
		{
			return;
		}

		// Dit mag alleen uitgevoerd worden als je eigenlijk minder dan 2 Denkbladeren hebt gekregen.
		
		var elixirMachine = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ElixirMachine);
		int numberLeavesInMachine = 0;
		// If several entries match, the count of the last matching entry is used, not the sum.
		for (int i = 0; i < elixirMachine.State.GetArrayLength("elixiritems"); ++i)
		{
			var itemJObj = elixirMachine.State.GetArrayValue("elixiritems", i).Obj;
			ActorId id = (ActorId)itemJObj.GetNumber("id");
			if (id == ActorId.ReasonLeaves)
			{
				numberLeavesInMachine = (int)itemJObj.GetNumber("count");
			}
		}
		
		if (numberLeavesInMachine >= amountOfReasonLeavesNeeded)
		{
			// Je hebt ze al wel gekregen, dus niet nog extra geven
			return;
		}

		int numberLeavesInBackpack = 0;
		var backpack = GameController.Story.BackPack;
		if (backpack.ContainsActorByObjectId(ActorId.ReasonLeaves))
		{
			var leavesActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ReasonLeaves);
			int objectId = leavesActor.State.ObjectId;
			// The backpack stores instances under the actor's object id. Its index is looked up to
			// read how many instances are held.
			int idxInBackpack = backpack.IndexOfObjectId(objectId);
			numberLeavesInBackpack = backpack.GetInstanceCount(idxInBackpack);
		}

		var totalReasonLeaves = numberLeavesInMachine + numberLeavesInBackpack;
		if (totalReasonLeaves >= amountOfReasonLeavesNeeded)
		{
			// Je hebt al Denkbladeren, dus niet extra geven
			return;
		}
		
		GiveReasonLeaves(amountOfReasonLeavesNeeded - totalReasonLeaves);
	}

	/// <summary>
	/// One leaf instance is added per iteration with AcquireOption.Never. All additions share one
	/// request that is executed once, so an amount of zero or less adds nothing.
	/// </summary>
	private void GiveReasonLeaves(int amountToGive)
	{
		var actorMan = GameController.Story.ActorMan;
		var leavesActor = actorMan.FindActorByObjectId(ActorId.ReasonLeaves);
		var ssr = new StateSaveRequest();
		for (int i = 0; i < amountToGive; ++i)
		{
			leavesActor.AddToBackPack(ssr, AddToBackpackAcquireOption.Never);
		}
		ssr.Execute();
	}
}
