/*
 * Shows the engine's repair progress for the QA1_FixRacket quest. On init, and after each saved
 * pickup, it attaches a backpack icon target listing the engine parts whose quest condition is
 * still open. It activates each part whose condition is complete, and runs the engine and gearbox
 * once the quest is done. A picked item removes the target, is taken from the backpack, completes
 * the condition named after the item and is ticked on the parts list, all in the pickup's save
 * request.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_EngineRoom : StoryBehaviour {

	private static QuestId MyQuest = QuestId.QA1_FixRacket;

	private LornevelEngine engine;
	private Actor lornevelEngine;
	private BackpackItemTarget target;

	protected override void DoInit() {
		CreateIconIfNeeded();
		UpdateEngineParts();
	}

	private void CreateIconIfNeeded() {
		// Only one target exists at a time; OnItemPicked destroys it so this method can rebuild
		// it.
		if(target != null)
			return;

		Quest quest = GameController.Story.QuestMan.GetQuest(MyQuest);

		lornevelEngine = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LornevelEngine);
		engine = lornevelEngine.ActorInstance.GetComponent<LornevelEngine>();

		List<ActorId> iconNeeded = new List<ActorId>();
		MotorPartBehaviour[] list = lornevelEngine.ActorInstance.GetComponent<LornevelEngine>().engineParts;

		for(int i = 0; i < list.Count(); i++) {
			MotorPartBehaviour mpb = list[i];

			string questCondition = mpb.questCondition;

			if(quest.HasUncompletedCondition(questCondition))
				iconNeeded.Add(mpb.motorPartId);
		}

		// No open conditions means no icon, e.g. once all parts are fitted the target stays null.
		if(iconNeeded.Count == 0)
			return;
	
		target = lornevelEngine.ActorInstance.AddComponent<BackpackItemTarget>();
		target.showIconDistance = 20f;
		target.Init(lornevelEngine.Info.UseIconAnchor, iconNeeded.ToArray());
	}

	private void OnItemPicked(ItemPickedParams ipp) {
		Destroy(target);

		string questCondition = ipp.pickedItem.Name;

		Actor lijstActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ListEngineParts);
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
		GameController.Story.QuestMan.CompleteCondition(MyQuest, questCondition, ipp.ssr);
		ActorState.EnsureItemOnChecklist(lijstActor, ipp.pickedItem.ActorId, ipp.ssr);

		// Refreshes only after the save request runs, so the visuals read the updated quest.
		ipp.ssr.AddCallback(result => {
			UpdateEngineParts();
			CreateIconIfNeeded();
		});
	}

	private void UpdateEngineParts() {
		QuestManager questManager = GameController.Story.QuestMan;

		// Before the quest is assigned, the parts are left as they are.
		if(!questManager.IsAssigned(MyQuest))
			return;

		CreateIconIfNeeded();

		Quest quest = questManager.GetQuest(MyQuest);

		foreach(MotorPartBehaviour motorPartBehaviour in engine.engineParts) 
			motorPartBehaviour.SetPartActive(quest.HasCompletedCondition(motorPartBehaviour.questCondition));		

		// Engine and gearbox run only when the whole quest is complete.
		engine.engineWorking.SetActive(quest.Completed);
		engine.gearboxRotator.enabled = quest.Completed;
	}
}
