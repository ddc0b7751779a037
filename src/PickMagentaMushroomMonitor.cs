/*
 * Sets Tomte's marker for the magenta mushroom quest. From act 2 on, and until the quest
 * completes, Tomte is a QuestGiver before BA2_TomteGeeftMissiePP finishes and a QuestTarget after.
 * The marker is recomputed at start, on assignment of the quest and after the Boomenie act 1
 * cutscene, and set Inactive on completion.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class PickMagentaMushroomMonitor : QuestMonitor
{
	public PickMagentaMushroomMonitor() { }

	private static readonly QuestId AssociatedQuest = QuestId.BA2_PickMagentaMushroom;
	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, this.OnQuestAssigned);
		Messenger.AddListener<string>(Messages.CutsceneEnded, this.OnCutsceneEnded);

		this.InitQuestNavs();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, this.OnQuestAssigned);
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, this.OnCutsceneEnded);
	}

	private void OnCutsceneEnded(string cutscenename)
	{
		if (cutscenename == GlobalNames.BoomenieAct1CutsceneName)
		{
			this.InitQuestNavs();
		}
	}

	/// <summary>
	/// Returns early in act 1 and earlier, and once the quest is completed, so Tomte's marker is
	/// only written while the quest is open.
	/// </summary>
	private void InitQuestNavs()
	{
		if (GameController.Story.CurrentAct <= 1)
			return;
		if (this.IsCompleted)
			return;

		ActorManager am = GameController.Story.ActorMan;
		DialogManager dm = GameController.Story.DialogMan;

		Actor tomte = am.GetActorByStateId(InstanceIds.Tomte);
		tomte.State.CurrentQuestStatus = dm.IsDialogFinished(DialogNames.BA2_TomteGeeftMissiePP) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			this.InitQuestNavs();
		}
	}

	/// <summary>
	/// Completion bypasses InitQuestNavs, which would return early once IsCompleted is true, and
	/// sets the marker directly.
	/// </summary>
	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			Actor tomte = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Tomte);
			tomte.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		}
	}
}
