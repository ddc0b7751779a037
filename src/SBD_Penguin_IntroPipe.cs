/*
 * Penguin intro behaviour: on init it plays the excited look-around animation and highlights the
 * actor while its current dialog is unfinished. Clicking in range starts that dialog until
 * DA5_FinishWaterSlide is completed; ending the mission dialog removes the highlight, and
 * completing the quest with Id 67 enables oneliners. Message listeners are registered in Awake and
 * removed in OnDestroy.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Penguin_IntroPipe : StoryBehaviour
{
	void Awake ()
	{	
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
	
	void OnDestroy ()
	{	
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);	
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	protected override void DoInit ()
	{
		GetComponent<Animator>().SetTrigger("LookingAroundExcited");
		if(!GameController.Story.DialogMan.IsDialogFinished(Actor.State.CurrentDialog))
		{	
			Actor.Highlighted = true;
		}
	}
	
	protected override void OnClickInRange ()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide))
		{
			GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
		}
	}
	
	private void OnDialogEnded (DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA5_PinguinGeeftMissie)
		{
			Actor.Highlighted = false;
		}
	}
	
	private void OnQuestCompleted (QuestMessageArgs args)
	{
		// Pinquin talking
		if (args.quest.Id == 67)
		{
			actorOneliners.enabled = true;	
		}
	}
}
