/*
 * Handles Esmeralda's alarm-clock quest through her Kameleon object. Before BA1_FindAlarmClock is
 * assigned, the Kameleon is highlighted and a click in range starts her dialog. The end of that
 * dialog assigns the quest, disables the highlight and adds a backpack target accepting any of the
 * five alarm clocks; once the quest is assigned, DoInit adds that target directly. Only
 * AlarmClock1 with a nonzero charge completes the delivery, and any other clock just plays a
 * dialog. On delivery every accepted clock becomes discardable by hand; after the save, the loader
 * is rechecked and the wake-up dialog plays.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel.Story;
using Lornevel;

public class SBB_Esmeralda_FindAlarmClock : EsmeraldaStoryBehaviour {
	public static readonly ActorId[] AcceptedClocks = new ActorId[] {
		ActorId.AlarmClock1,
		ActorId.AlarmClock2,
		ActorId.AlarmClock3,
		ActorId.AlarmClock4,
		ActorId.AlarmClock5
	};

	BackpackItemTarget target;
	
	protected override void DoInit () {
		if (!GameController.Story.QuestMan.IsAssigned (QuestId.BA1_FindAlarmClock)) {
			Kameleon.AddComponent<ActorHighlight> ();
		} else {
			CreateTarget (Kameleon);
		}
	}

	void OnKameleonClicked () {
		if (!GetComponent<ActorInfo> ().PlayerIsInRange) {
			return;
		}

		Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		GameController.Story.StartDialog (Actor.State.CurrentDialog);
	}

	void OnDialogFinished (DialogMessageArgs args) {
		if (args.dialog != Actor.CurrentDialog) {return;}
		
		Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		QuestManager qm = GameController.Story.QuestMan;
		// A repeat of the dialog after assignment does nothing more, so no second target is added.
		if (qm.IsAssigned (QuestId.BA1_FindAlarmClock)) {
			return;
		}
		
		qm.AssignQuest (QuestId.BA1_FindAlarmClock, args.ssr);
		ActorHighlight highlight = Kameleon.GetComponent<ActorHighlight> ();
		if (highlight != null) {
			highlight.enabled = false;
		}
		CreateTarget (Kameleon);
	}

	void CreateTarget (UnityEngine.GameObject kameleon) {
		// The target is attached to the Kameleon, but itemPickedTarget points at this object,
		// which defines OnItemPicked.
		target = kameleon.AddComponent<BackpackItemTarget> ();
		target.itemPickedTarget = gameObject;
		target.showIconDistance = 5.5f;
		target.Init (UseIconObject.transform, AcceptedClocks);
	}

	void OnItemPicked (ItemPickedParams ipp) {
		if (ipp.pickedItem.Id != InstanceIds.AlarmClock1) {
			GameController.Story.StartDialog (DialogNames.BA1_EsmeraldaUseIconVerkeerdeWekker);
			return;
		}

		// Only a charge of exactly 0 is rejected; any other value passes.
		if (ipp.pickedItem.State.GetNumber ("charge") == 0) {
			GameController.Story.StartDialog (DialogNames.BA1_EsmeraldaUseIconWekker);
			return;
		}
		
		// At this point we are sure this is the alarmclock we initially gave away
		Destroy (target);
		GameController.Story.QuestMan.CompleteCondition (QuestId.BA1_FindAlarmClock, QuestConditions.BA1_FindAlarmClock.DeliveredAlarmClock, ipp.ssr);
		// Select is lazy, so each lookup runs inside the foreach below.
		IEnumerable<Actor> clocks = AcceptedClocks.Select ((ActorId objId) => {
			return GameController.Story.ActorMan.FindActorByObjectId (objId);
		});
		
		foreach (Actor clock in clocks) {
			clock.State.DiscardByHandEnabled = true;
			ipp.ssr.Add (clock.State, false);
		}
		
		ipp.ssr.AddCallback ((StateSaveRequest result) => {
			Actor.ForceLoaderCheck ();
			GameController.Story.StartDialog (DialogNames.BA1_EsmeraldaUseIconWakkerWekker);
		});
	}
}
