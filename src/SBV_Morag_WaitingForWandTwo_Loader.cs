using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Waits for the second wand after the first one failed. Whichever wand's condition is already
/// complete, the other wand is the one requested. Giving it completes its condition, which brings
/// the completed count to two and lets the chain go on to the tears request.
/// </summary>
public class SBV_Morag_WaitingForWandTwo_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			// Uses the same finished-dialog check that made SBV_Morag_WandOneFailed_Loader ready,
			// so this loader becomes active right when that one hands over.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_MoragFailEnMissieStokje);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA1_HelpMorag);
			return quest.NbCompletedConditions >= 2; // Because  Ash and Mahogany have been failed
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointMorag";
		ActorId usedWand = ActorId.None;
		string usedWandCondition = string.Empty;
		Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA1_HelpMorag);
		// Worked example: if WandAsh was given first, its condition is complete, so Mahogany is
		// now asked for and its condition is the one to complete. If Mahogany came first, it is
		// the reverse.
		if (quest.HasCompletedCondition(QuestConditions.VA1_HelpMorag.WandAsh)) {
			usedWand = ActorId.WandMahogany;
			usedWandCondition = QuestConditions.VA1_HelpMorag.WandMahogany;
		} else if (quest.HasCompletedCondition(QuestConditions.VA1_HelpMorag.WandMahogany)) {
			usedWand = ActorId.WandAsh;
			usedWandCondition = QuestConditions.VA1_HelpMorag.WandAsh;
		}
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnItemDialog = DialogNames.VA1_MoragUseIconAnderStokje;
		param.OnClickDialog = DialogNames.VA1_MoragFailEnMissieStokje;
		// The usable item, the condition to complete and the item removed all come from the same
		// choice above.
		param.UseIconItem = usedWand;
		param.ActionsOnItem.SetConditionsToComplete(QuestId.VA1_HelpMorag, new string[] { usedWandCondition });
		param.ActionsOnItem.AddItemToRemove(usedWand);
		param.ForceLoaderOnItem = true;
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Morag_NeedsTears_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
