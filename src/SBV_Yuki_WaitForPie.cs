using System;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Judges a pie handed to Yuki by its decorations. A backpack target accepting ActorId.Pie is
/// attached once. A picked pie passes only if its saved decoration ids include every required
/// decoration. A correct pie completes conditions on both pie quests and is removed. A wrong pie
/// only plays a rejection dialog.
/// </summary>
public class SBV_Yuki_WaitForPie : StoryBehaviour {
	/// <summary>
	/// Each of these ids must appear at least once in the pie's decoration list. Extra decorations
	/// and duplicates do not matter.
	/// </summary>
	private static readonly string[] neededPieDecos = new string[] { 
		"Wasabi",
		"Rice",
		"Tuna",
		"Salmon"
	};

	private static readonly ActorId UseIconItem = ActorId.Pie;

	private BackpackItemTarget target;

	protected override void DoInit() {
		CreateTargetIfNeeded();
	}

	void CreateTargetIfNeeded() {
		if (target != null) {
			return;
		}
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, UseIconItem);
	}

	protected override void OnClickInRange() {
		// Replays the dialog the loader stored in CurrentDialog, which is the sushi pie mission
		// dialog.
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
	}

	private void OnItemPicked(ItemPickedParams ipp) {
		List<string> decos = new List<string>();
		// The ids are read from the pie's own state under "piedata" and then "deco", one "id"
		// string per entry.
		JSONArray decoArray = ipp.pickedItem.State.GetObject("piedata").GetArray("deco");
		for (int i = 0; i < decoArray.Length; i++) {
			decos.Add(decoArray[i].Obj.GetString("id"));
		}

		bool isCorrectPie = true;
		// Worked example: decorations Rice, Tuna and Salmon lack Wasabi, so the loop stops at the
		// first missing id and the pie is rejected.
		for (int i = 0; i < neededPieDecos.Length; i++) {
			if(!decos.Contains(neededPieDecos[i])) {
				isCorrectPie = false;
				break;
			}
		}

		if(isCorrectPie) {
			// The target is removed immediately, so no second pie can be offered while the save is
			// pending.
			Destroy(target);
			GameController.Story.QuestMan.CompleteCondition(QuestId.VA1_MakePieAndShakeForYuki, QuestConditions.VA1_MakePieAndShakeForYuki.SushiPie,  ipp.ssr);
			GameController.Story.QuestMan.CompleteCondition(QuestId.VA1_MakeSushipieYuki, QuestConditions.VA1_MakePieAndShakeForYuki.SushiPie, ipp.ssr);
			GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
			// The dialog and the loader check wait for the save request, so the loader sees the
			// completed quest.
			ipp.ssr.AddCallback(delegate(StateSaveRequest result) {
				GameController.Story.DialogMan.StartDialog(DialogNames.VA1_YukiUseIconSushitaart);
				Actor.ForceLoaderCheck();
			});
		} else {
			GameController.Story.DialogMan.StartDialog(DialogNames.VA1_YukiUseIconFouteTaart);
		}
	}
}
