/*
 * Makes Morag wait for crocodile tears. Giving them removes the item, completes the tears
 * condition of VA1_HelpMorag, and forces a loader check. When the quest counts as completed, the
 * chain moves to the clothes-enlarging loader. If the clothes quest is already running, the
 * tiny-clothes swap is added to the same item action.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Morag_WaitingForTears_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_HelpMorag);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointMorag";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.ForceLoaderOnItem = true;
		param.OnItemDialog = DialogNames.VA1_MoragUseIconTranen;
		// A plain click replays the tears mission dialog as a reminder.
		param.OnClickDialog = DialogNames.VA1_MoragGeeftMissieTranen;
		param.UseIconItem = ActorId.CrocodileTears;
		param.ActionsOnItem.AddItemToRemove(ActorId.CrocodileTears);
		param.ActionsOnItem.SetConditionsToComplete(QuestId.VA1_HelpMorag, new string[] {
			QuestConditions.VA1_HelpMorag.CrocodileTears
		});

		// Check if 'MakeClothesNormal' is assigned
		if (QuestMan.IsAssigned(QuestId.VA1_MakeClothesNormal)) {
			// The swap uses the same N-pair loop as SBV_Morag_EnlargesClothes_Loader. That loader
			// is ready only when no TinyClothes remain, so doing the swap here lets it pass at
			// once.
			for (int i = 0; i < MakeClothesNormalMonitor.amountOfClothes; i++) {
				param.ActionsOnItem.AddItemToRemove(ActorId.TinyClothes);
				param.ActionsOnItem.AddItemToGive(ActorId.Clothes);
			}
		}
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Morag_EnlargesClothes_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
