/*
 * Waits for Morag to receive either wand. A BackpackItemTarget that accepts WandAsh or
 * WandMahogany is attached once. A picked wand is removed and the matching HelpMorag condition is
 * completed on the same save request. After that request, the target is destroyed, the use dialog
 * plays and the loader is re-checked.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Morag_WaitingForWandOne : StoryBehaviour {
	private static readonly ActorId[] UseIconItems = new ActorId[] {
		ActorId.WandAsh,
		ActorId.WandMahogany
	};

	private BackpackItemTarget target;

	protected override void DoInit() {
		CreateTargetIfNeeded();
	}

	/// <summary>
	/// The null check keeps a repeated DoInit from stacking a second target component.
	/// </summary>
	void CreateTargetIfNeeded() {
		if (target != null) {
			return;
		}
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, UseIconItems);
	}

	protected override void OnClickInRange() {
		// Replays whatever dialog the loader stored in CurrentDialog, which is the powers mission
		// dialog.
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
	}

	private void OnItemPicked(ItemPickedParams ipp) {
		string conditionID = string.Empty;
		// Any item other than the two wands leaves conditionID empty, so nothing is removed or
		// completed.
		if (ipp.pickedItem.ActorId == ActorId.WandAsh) {
			conditionID = QuestConditions.VA1_HelpMorag.WandAsh;
		} else if (ipp.pickedItem.ActorId == ActorId.WandMahogany) {
			conditionID = QuestConditions.VA1_HelpMorag.WandMahogany;
		}
		if (!string.IsNullOrEmpty(conditionID)) {
			GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
			GameController.Story.QuestMan.CompleteCondition(QuestId.VA1_HelpMorag, conditionID, ipp.ssr);
			// These steps wait for the save request, so the loader check sees the completed
			// condition.
			ipp.ssr.AddCallback(delegate {
				Destroy(target);
				GameController.Story.DialogMan.StartDialog(DialogNames.VA1_MoragUseIconToverstokje);
				Actor.ForceLoaderCheck();
			});
		}
	}
}
