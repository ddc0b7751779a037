/*
 * Drives the binoculars quest from events. Awake subscribes to dialog end, quest completion, quest
 * assignment and quest update, and each quest event reruns Check. While the photo icon dialog
 * exists and is unfinished, Check assigns the quest once the monkey picture quest is assigned, and
 * takes the binoculars out of the backpack until that picture quest is completed. Dialog endings
 * complete or assign the quest or clear the monkey's icon, and StartMonitor also sets the
 * navigation icons for MadameQ and the monkey.
 */
using Lornevel;
using Lornevel.Story;

public class ReturnBinocularsMonitor : QuestMonitor
{
	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars); }
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded , OnDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned , OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated , OnQuestUpdated);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded , OnDialogEnded);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned , OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated , OnQuestUpdated);
	}

	/// <summary>
	/// Entry point of the monitor
	/// It will update the state to the latest bits and bytes
	/// </summary>
	public override void StartMonitor()
	{
		// One save request batches every state change made by Check and is executed once at the
		// end.
		StateSaveRequest ssr = new StateSaveRequest();
		
		Check(ssr);
		InitQuestNavs();
		
		ssr.Execute();
	}

	private void InitQuestNavs()
	{
		ActorManager am = GameController.Story.ActorMan;
		DialogManager dm = GameController.Story.DialogMan;
		QuestManager qm = GameController.Story.QuestMan;

		// Nav icons are only set after DA5_FinishWaterSlide is completed and before this quest is
		// completed; otherwise the actors' icons are left untouched.
		if (qm.IsCompleted(QuestId.DA5_FinishWaterSlide) == false)
		{
			return;
		}
		
		if (qm.IsCompleted(QuestId.DA1_ReturnBinoculars))
		{
			return;
		}

		Actor mq = am.FindActorByObjectId(ActorId.MadameQ);
		mq.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;

		Actor monkey = am.GetActorByStateId(InstanceIds.SadMonkey);
		// The monkey stays marked Important until the photo icon dialog has finished, after which
		// it becomes Inactive.
		monkey.State.CurrentQuestStatus =
			dm.IsDialogFinished(DialogNames.DA5_UseIconFoto) ? QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.Important;
	}

	public void Check(StateSaveRequest ssr)
	{
		Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.DA1_ReturnBinoculars);
		DialogState ds = GameController.Story.DialogMan.GetDialogState(DialogNames.DA5_UseIconFoto);
		// Nothing happens once the quest is completed, when the photo dialog state is missing, or
		// after that dialog has finished.
		if (quest.Completed == false && ds != null && !ds.IsFinished)
		{
			if (GameController.Story.QuestMan.IsAssigned(QuestId.DA1_FindMonkeyPicture) &&
			    quest.Assigned == false)
			{
				quest.Assign(ssr , null);
			}

			// The binoculars are held back only between this quest being assigned and
			// DA1_FindMonkeyPicture being completed; the backpack check keeps Remove from being
			// called for an absent item.
			if (quest.Assigned && !GameController.Story.QuestMan.IsCompleted(QuestId.DA1_FindMonkeyPicture))
			{
				//Remove binoculars
				Actor binoculars = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Binoculars);
				if (GameController.Story.BackPack.ContainsActor(binoculars.Id))
				{
					GameController.Story.BackPack.Remove(binoculars.Id , ssr);
				}
			}
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		Check(args.ssr);
		if (args.quest.Id == (int)QuestId.DA1_FindMonkeyPicture)
		{
			Actor mq = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);
			mq.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
		}

		if (args.quest.Id == (int)QuestId.DA1_ReturnBinoculars)
		{
			Actor mq = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);
			mq.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
		}
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		Check(args.ssr);
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.DA1_ReturnBinoculars);

		if (args.dialog == DialogNames.DA5_UseIconVerrekijker)
		{
			if (!quest.Completed)
			{
				quest.CompleteCondition(QuestConditions.DA1_ReturnBinoculars.ReturnedBinoculars , args.ssr);
			}
		}
		else if (args.dialog == DialogNames.DA5_MQStrengEnVraagVerrekijker)
		{
			quest.Assign(args.ssr , null);
		}
		else if(args.dialog == DialogNames.DA5_UseIconFoto)
		{
			// Only endings at nodes 18 or 30 of the photo dialog clear the monkey's icon, and its
			// state is added to the event's save request so the change is stored.
			if(args.node == 18 || args.node == 30)
			{
				Actor monkey = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.SadMonkey);
				monkey.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
				args.ssr.Add(monkey.State , false);
			}
		}
	}
}
