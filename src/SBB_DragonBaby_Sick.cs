/*
 * Lets the player nurse the sick baby dragon through three conditions of BA3_NurseSickDragon:
 * sawdust for the bed, vitamins, and any of four stuffed animals. While the quest is active, or as
 * soon as it is assigned, a backpack target is built that accepts only items for conditions still
 * open. Using an item removes the target and the item, then completes the condition. After the
 * save, the target is rebuilt for what remains and the matching dialog plays. A stuffed animal is
 * also written to the scene state, and once that save finishes the office scene script toggles its
 * display.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel.Story;
using Lornevel;

public class SBB_DragonBaby_Sick : StoryBehaviour {
	static readonly ActorId[] stuffedAnimals = new ActorId [] {
		ActorId.KnuffelBeer,
		ActorId.KnuffelMol,
		ActorId.KnuffelPistache,
		ActorId.KnuffelVanille
	};
	
	BackpackItemTarget target;
	
	protected override void DoInit () {
		if (GameController.Story.QuestMan.IsActive (QuestId.BA3_NurseSickDragon)) {
			CreateTarget ();
		}
	}
	
	void CreateTarget () {
       
        Quest q = GameController.Story.QuestMan.GetQuest (QuestId.BA3_NurseSickDragon);
        
        List<ActorId> iconItems = new List<ActorId> ();
        if (q.HasUncompletedCondition (QuestConditions.BA3_NurseSickDragon.Bed)) 
        {
            iconItems.Add (ActorId.DragonSawdust);
        }
        if (q.HasUncompletedCondition(QuestConditions.BA3_NurseSickDragon.Vitamins)) 
        {
            iconItems.Add(ActorId.Vitamines);
        }
        if (q.HasUncompletedCondition(QuestConditions.BA3_NurseSickDragon.StuffedAnimal)) 
        {
            iconItems.AddRange (stuffedAnimals);
        }
        // With every condition complete no target is made, so the dragon stops taking items. For
        // example, if only Vitamins is open, the target accepts just ActorId.Vitamines.
        if (iconItems.Count > 0) {
            target = gameObject.AddComponent<BackpackItemTarget>();
		    target.Init (Info.UseIconAnchor, iconItems.ToArray ());
        }
	}

	void OnItemPicked (ItemPickedParams ipp) {
		// The save callback rebuilds the target from the conditions still open, so the old one is
		// removed first.
		Destroy (target);
		GameController.Story.BackPack.Remove (ipp.pickedItem.Id, ipp.ssr);
        ActorId pickedId = (ActorId)ipp.pickedItem.State.ObjectId;
		if (stuffedAnimals.Contains (pickedId)) {
			SetStuffedAnimal (pickedId);
		}

		// Starts from the stuffed-animal condition and dialog. Any item other than sawdust or
		// vitamins keeps them, which covers the four animals the target accepts.
		string conditionName = QuestConditions.BA3_NurseSickDragon.StuffedAnimal;
		string dialog = DialogNames.BA3_UseIconKnuffel;
		if (pickedId == ActorId.DragonSawdust) {
			conditionName = QuestConditions.BA3_NurseSickDragon.Bed;
			dialog = DialogNames.BA3_UseIconDrakenzaagsel;
		}
		if (pickedId == ActorId.Vitamines) {
			conditionName = QuestConditions.BA3_NurseSickDragon.Vitamins;
			dialog = DialogNames.BA3_UseIconVitaminen;
		}
		GameController.Story.QuestMan.CompleteCondition (QuestId.BA3_NurseSickDragon, conditionName, ipp.ssr);
		ipp.ssr.AddCallback ((StateSaveRequest result) => {
			CreateTarget ();
			GameController.Story.DialogMan.StartDialog (dialog);
		});
	}

	void SetStuffedAnimal (ActorId animal) {
		SceneState state = GameController.Story.SceneStateMan.GetCurrentSceneState ();
		state.SetString ("dragonStuffedAnimal", animal.ToString());
		// This is its own save request, separate from ipp.ssr, so the toggle runs when this
		// scene-state save completes.
		StateSaveRequest saveRequest = new StateSaveRequest ();
		saveRequest.Add (state, false);
		saveRequest.Execute (OnStuffedAnimalSaved);
	}

	void OnStuffedAnimalSaved (StateSaveRequest obj) {
		UnityEngine.GameObject sbe = GameController.Story.SceneStateMan.CurrentSceneBehaviourObject;
		// Returns without toggling when there is no scene behaviour object or it lacks the
		// infirmary script.
		if (sbe == null) {
			return;
		}

		SBB_DirecteursBureau_OpenInfirmary scr = sbe.GetComponent<SBB_DirecteursBureau_OpenInfirmary> ();
		if (scr == null) {
			return;
		}
		scr.ToggleBabyDragonStuffedAnimal ();
	}

	/// <summary>
	/// Listens only while enabled; this covers the quest being assigned after DoInit ran without
	/// creating a target.
	/// </summary>
	void OnEnable () {
		Messenger.AddListener<QuestMessageArgs> (Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDisable () {
		Messenger.RemoveListener<QuestMessageArgs> (Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnQuestAssigned (QuestMessageArgs args) {
		if (args.quest.Id == (int)QuestId.BA3_NurseSickDragon) {
			CreateTarget ();
		}
	}
}
