/*
 * Switch-room step that is active while VA5_TakePictureDam is assigned. Clicking repeats the
 * introduction dialog. Using the dam picture on the actor plays its own dialog, removes the item
 * and sets the ShowedPicture condition. When the quest completes, the prefab becomes Alfred and
 * the give-mission loader is saved.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Oppervulkama_UseIconPicture_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return QuestMan.IsAssigned(QuestId.VA5_TakePictureDam); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.VA5_TakePictureDam); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
		Actor.State.SpawnPoint = "OppervulkamaSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA5_OppervulkamaKennismaking;
		// The highlight stays off here, unlike in the introduction step that hands over to this
		// loader.
		parameters.HighlightOnStart = false;
		parameters.UseIconItem = ActorId.DamPicture;
		parameters.OnItemDialog = DialogNames.VA5_OppervulkamaUseIconFoto;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.DamPicture);
		parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA5_TakePictureDam, QuestConditions.VA5_TakePictureDam.ShowedPicture);

		Actor.State.CurrentBehaviour = "SBV_Oppervulkama_UseIconPicture";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Prefab = "Alfred";
		Actor.State.Loader = "SBV_Oppervulkama_GiveMissionRepairSwitch_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}

	private void Awake()
	{
		// The listener is paired with its removal in OnDestroy, so it only fires while this loader
		// exists.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// Other completed quests are ignored, and only the picture quest re-initializes the actor.
		if (args.quest.Id == (int)QuestId.VA5_TakePictureDam)
		{
			Actor.ForceInitialize();
		}
	}
}
