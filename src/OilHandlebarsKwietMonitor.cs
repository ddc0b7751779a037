/*
 * Sets the quest-marker icons for Kwiet and MadameQ in the handlebar-oiling quest. It recomputes
 * them at start, whenever the BoomenieBeautyRoad scene loads, and after either of the two dialogs
 * that move the quest on. No StateSaveRequest is used here. IsCompleted reads only the quest
 * manager.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class OilHandlebarsKwietMonitor : QuestMonitor
{

	public OilHandlebarsKwietMonitor() { }

	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OilHandlebarsKwiet); }
	}
	public override void StartMonitor()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);
		Messenger.AddListener<string>(Messages.SceneLoaded, this.OnSceneLoaded);

		this.InitQuestNavs();
	}

	/// <summary>
	/// Leaves both markers untouched until BA4_KwietGeheimLornevelboom has finished. Kwiet is a
	/// QuestGiver until BA4_KwietGeeftMissieHendels finishes, and a QuestTarget after it. MadameQ
	/// is a QuestTarget only between that dialog and BA4_MQOlie finishing, and Inactive before and
	/// after.
	/// </summary>
	private void InitQuestNavs()
	{
		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KwietGeheimLornevelboom))
			return;

		Actor kwiet = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Kwiet);
		Actor madameQ = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);

		kwiet.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KwietGeeftMissieHendels) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;

		if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KwietGeeftMissieHendels) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_MQOlie))
		{
			madameQ.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
		}
		else
		{
			madameQ.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);
		Messenger.RemoveListener<string>(Messages.SceneLoaded, this.OnSceneLoaded);
	}

	private void OnSceneLoaded(string scene)
	{
		if (scene == GlobalNames.BoomenieBeautyRoadSceneName)
			this.InitQuestNavs();
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA4_KwietGeeftMissieHendels || args.dialog == DialogNames.BA4_MQOlie)
		{
			this.InitQuestNavs();
		}
	}

}
