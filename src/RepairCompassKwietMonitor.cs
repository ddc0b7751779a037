/*
 * Sets Kwiet's marker for the compass repair quest, only after BA2_FindBackElfSisters is
 * completed. Kwiet is a QuestGiver, then a QuestTarget once BA5_KwietGeeftMissieVijs finishes, and
 * Inactive (saved) after completion. It is recomputed at start on its own executed request, after
 * that dialog, and when either quest completes.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class RepairCompassKwietMonitor : QuestMonitor
{
	public RepairCompassKwietMonitor() { }

	private static readonly QuestId AssociatedQuest = QuestId.BA5_RepairCompassKwiet;
	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);

		StateSaveRequest ssr = new StateSaveRequest();
		this.InitQuestNavs(ssr);
		ssr.Execute();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);
	}

	/// <summary>
	/// Returns early until the elf-sisters quest is completed. Only the Inactive case adds Kwiet's
	/// state to ssr.
	/// </summary>
	private void InitQuestNavs(StateSaveRequest ssr)
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindBackElfSisters))
			return;

		Actor kwiet = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Kwiet);

		if (this.IsCompleted)
		{
			kwiet.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			ssr.Add(kwiet.State);
			return;
		}

		kwiet.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_KwietGeeftMissieVijs) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA5_KwietGeeftMissieVijs)
		{
			this.InitQuestNavs(args.ssr);
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// Completing the elf-sisters quest unlocks this marker, so it is recomputed then, as well
		// as on this quest's own completion.
		if (args.quest.Id == (int)QuestId.BA2_FindBackElfSisters || args.quest.Id == (int)AssociatedQuest )
		{
			this.InitQuestNavs(args.ssr);
		}
	}

}
