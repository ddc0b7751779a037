/*
 * Listens for ended dialogs from DoInit until OnDestroy. When AA2_VeiliGeitGivesQuestWarnNajade
 * ends, it assigns AA2_WarnNajade into that dialog's save request and forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VeiliGeit_WantsYouToWarnNajade : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		base.DoInit();
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA2_VeiliGeitGivesQuestWarnNajade)
		{
			GameController.Story.QuestMan.AssignQuest(QuestId.AA2_WarnNajade, args.ssr, null);
			Actor.ForceLoaderCheck();
		}
	}
}
