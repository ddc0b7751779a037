/*
 * Keeps the dragon-nursing checklist actor and MadameQ's quest marker in step with quest progress
 * and backpack contents. StartMonitor subscribes to five messages, then runs InitQuestNavs and
 * UpdateChecklist once, batching both into one StateSaveRequest that it executes. Quest and dialog
 * handlers rerun the same routines on the save request carried by the message. The backpack
 * handler builds and executes its own request. The scene-load handler schedules a stuffed-animal
 * reward on a scene object while the quest is assigned but not completed.
 */
using System;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class NurseSickDragonMonitor : QuestMonitor
{

	/// <summary>
	/// Name of the scene object that OnSceneLoaded looks up with GameObject.Find.
	/// </summary>
	private static readonly string arcadiaHendelName = "Arcadia_Hendel";
	private static readonly int teddyIndex = 4;

	private static readonly QuestId AssociatedQuest = QuestId.BA3_NurseSickDragon;
	private bool IsAssociatedQuestCompleted { get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); } }

	public NurseSickDragonMonitor() { }

	/// <summary>
	/// True only when the quest is completed and the checklist actor's DiscardByHandEnabled flag is
	/// set. UpdateChecklist sets that flag only in its completed branch, and OnQuestCompleted runs
	/// UpdateChecklist straight away.
	/// </summary>
	public override bool IsCompleted
	{
		get
		{
			var nurseDragon = GameController.Story.ActorMan.FindActorByObjectId(ActorId.NurseDragonList);
			return this.IsAssociatedQuestCompleted && nurseDragon.State.DiscardByHandEnabled;
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, this.OnQuestUpdated);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);
		Messenger.AddListener(Messages.BackPackChanged, this.OnBackpackChanged);
		Messenger.AddListener<string>(Messages.SceneLoaded, this.OnSceneLoaded);

		StateSaveRequest ssr = new StateSaveRequest();
		this.InitQuestNavs(ssr);
		this.UpdateChecklist(ssr);
		ssr.Execute();
	}

	/// <summary>
	/// Removes each of the five listeners added in StartMonitor, with the same message names and
	/// handlers.
	/// </summary>
	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, this.OnQuestUpdated);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);
		Messenger.RemoveListener(Messages.BackPackChanged, this.OnBackpackChanged);
		Messenger.RemoveListener<string>(Messages.SceneLoaded, this.OnSceneLoaded);
	}

	/// <summary>
	/// Does nothing if the checklist actor is not found or the quest is not assigned. After
	/// completion all three items are forced onto the checklist. Before completion, each item stays
	/// on while its quest condition is done or the backpack holds it, and is removed otherwise.
	/// Example: Bed condition not done and no DragonSawdust in the backpack, so DragonSawdust is
	/// removed. The state is only added to ssr, and the caller executes it.
	/// </summary>
	private void UpdateChecklist(StateSaveRequest ssr)
	{

		var nurseDragon = GameController.Story.ActorMan.FindActorByObjectId(ActorId.NurseDragonList);
		if (nurseDragon == null)
			return;

		Quest q = GameController.Story.QuestMan.GetQuest(AssociatedQuest);
		if (!q.Assigned)
			return;

		if (this.IsAssociatedQuestCompleted)
		{
			ActorState.EnsureItemOnChecklist(nurseDragon, ActorId.DragonSawdust, ssr);
			ActorState.EnsureItemOnChecklist(nurseDragon, ActorId.Vitamines, ssr);
			ActorState.EnsureItemOnChecklist(nurseDragon, ActorId.KnuffelBeer, ssr);
			// This is the flag IsCompleted checks together with the quest state.
			nurseDragon.State.DiscardByHandEnabled = true;
			ssr.Add(nurseDragon.State);
		}
		else
		{
			BackPack backpack = GameController.Story.BackPack;

			if (q.HasCompletedCondition(QuestConditions.BA3_NurseSickDragon.Bed) || backpack.GetFirstActorByObjectId(ActorId.DragonSawdust) != null)
			{
				ActorState.EnsureItemOnChecklist(nurseDragon, ActorId.DragonSawdust, ssr);
			}
			else
			{
				ActorState.RemoveItemFromChecklist(nurseDragon, ActorId.DragonSawdust, ssr);
			}

			if (q.HasCompletedCondition(QuestConditions.BA3_NurseSickDragon.Vitamins) || backpack.GetFirstActorByObjectId(ActorId.Vitamines) != null)
			{
				ActorState.EnsureItemOnChecklist(nurseDragon, ActorId.Vitamines, ssr);
			}
			else
			{
				ActorState.RemoveItemFromChecklist(nurseDragon, ActorId.Vitamines, ssr);
			}

			// Any of four stuffed animals in the backpack counts, but the checklist entry is
			// always KnuffelBeer.
			if (q.HasCompletedCondition(QuestConditions.BA3_NurseSickDragon.StuffedAnimal) || backpack.GetFirstActorByObjectId(ActorId.KnuffelBeer) != null || backpack.GetFirstActorByObjectId(ActorId.KnuffelMol) != null || backpack.GetFirstActorByObjectId(ActorId.KnuffelPistache) != null || backpack.GetFirstActorByObjectId(ActorId.KnuffelVanille) != null)
			{
				ActorState.EnsureItemOnChecklist(nurseDragon, ActorId.KnuffelBeer, ssr);
			}
			else
			{
				ActorState.RemoveItemFromChecklist(nurseDragon, ActorId.KnuffelBeer, ssr);
			}
			ssr.Add(nurseDragon.State);
		}
	}

	/// <summary>
	/// Skipped in act 2 and earlier. After completion MadameQ goes Inactive and is saved. Otherwise
	/// MadameQ is a QuestGiver until the BA3_MQGeeftMissieDraakje dialog has finished, and a
	/// QuestTarget after it.
	/// </summary>
	private void InitQuestNavs(StateSaveRequest ssr)
	{
		if (GameController.Story.CurrentAct <= 2)
			return;

		Actor madameQ = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.MadameQ);

		if (this.IsAssociatedQuestCompleted)
		{
			madameQ.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			ssr.Add(madameQ.State);
			return;
		}

		madameQ.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_MQGeeftMissieDraakje) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;

	}

	/// <summary>
	/// Acts only in the Arcadia scene while the quest is assigned and not completed. It passes
	/// KnuffelBeer and teddyIndex to ScheduleRewardAtIndex. If the named object is absent, nothing
	/// is scheduled.
	/// </summary>
	private void OnSceneLoaded(string scene)
	{
		if (!scene.Equals(GlobalNames.ArcadiaSceneName))
			return;

		QuestManager qm = GameController.Story.QuestMan;
		if (!qm.IsAssigned(AssociatedQuest) || this.IsAssociatedQuestCompleted)
			return;

		if (GameObject.Find(arcadiaHendelName) != null)
		{
			GameObject hendel = GameObject.Find(arcadiaHendelName);
			ArcadiaHendelBehaviour a = hendel.GetComponent<ArcadiaHendelBehaviour>();
			a.ScheduleRewardAtIndex(ActorId.KnuffelBeer, teddyIndex);
		}
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			this.UpdateChecklist(args.ssr);
		}
	}

	/// <summary>
	/// This message carries no save request, so the handler creates one and executes it itself.
	/// </summary>
	private void OnBackpackChanged()
	{
		StateSaveRequest ssr = new StateSaveRequest();
		this.UpdateChecklist(ssr);
		ssr.Execute();
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{

		if (args.dialog == DialogNames.BA3_MQGeeftMissieDraakje)
		{
			this.InitQuestNavs(args.ssr);
		}
	}

	/// <summary>
	/// The markers and the checklist are both recomputed on the completion message's save request,
	/// so both land in the same save.
	/// </summary>
	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			this.InitQuestNavs(args.ssr);
			this.UpdateChecklist(args.ssr);
		}
	}

}
