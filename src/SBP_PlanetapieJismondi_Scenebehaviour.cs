/*
 * Sets up the Jismondi scene from quest progress and keeps it in sync through messages. On load it
 * picks frozen or active time and places the origin-gate key once the gatekeeper bear sleeps. It
 * opens the origin hatch after the symbol rock is clicked, shows Morten's tent open or closed, and
 * disables the stage's level trigger between convincing Kosmon and stopping the time-thief army.
 * Later quest completions unfreeze time, update the time machine lights and re-enable the trigger.
 * Assigning the stone quest opens the tent.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_PlanetapieJismondi_Scenebehaviour : MonoBehaviour {
	private JismondiStage _jismondiStage;
	/// <summary>
	/// Finds the JismondiStage on first use and caches it; while none is found, each call searches
	/// again.
	/// </summary>
	private JismondiStage JismondiStageBehaviour {
		get {
			if(_jismondiStage == null)
				_jismondiStage = FindObjectOfType<JismondiStage>();

			return _jismondiStage;
		}
	}

	private void Awake() {
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.AddListener(SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolClickedMessage, UpdateLightsTimeMachine);

		QuestManager questManager = GameController.Story.QuestMan;

		// time frozen until quest 'Act4: Dismantle Time Thieves: 1 thermostat is done'
		bool frozen = !questManager.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);
		SetTimeFrozen(frozen);

		// Listens only while the bear is still awake, so the key is placed when it falls asleep.
		if(!SBP_BearMassis_Gatekeeper.WentToSleep)
			Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, PlaceKeyOriginGate);
		
		// Also called right away, since the bear may already be asleep; the method checks both
		// conditions itself.
		PlaceKeyOriginGate();

		// allow use of well in origin (next to gatekeeper) when quest 'Act2: Return the Original Fire' has not completed
		bool symbolRockClicked = SBP_SymbolRockOrigin_Active.SymbolHasBeenClicked;

		// At load the hatch opens only if the rock was clicked and the fire quest is not done.
		// Before the click, the click message opens it without checking that quest.
		if(symbolRockClicked) {
			if(!GameController.Story.QuestMan.IsCompleted(QuestId.PA2_ReturnOriginalFire))
				ShowOrigin();
		} else {
			Messenger.AddListener(SBP_SymbolRockOrigin_Active.SymbolClickedMessage, ShowOrigin);
		}

		OpenMortenTent(questManager.IsAssigned(QuestId.PA4_FindStoneOriginalFire));

		// True only after ConvinceKosmon and before StopArmyTimeThieves; completing the latter
		// turns the trigger back on in OnQuestCompleted.
		bool mustRemovePauseTriggerInAct5 = questManager.IsCompleted(QuestId.PA3_ConvinceKosmon) && !questManager.IsCompleted(QuestId.PA5_StopArmyTimeThieves);

		if(mustRemovePauseTriggerInAct5)
			JismondiStageBehaviour.ToggleLevelTrigger(false);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, PlaceKeyOriginGate);
		Messenger.RemoveListener(SBP_SymbolRockOrigin_Active.SymbolClickedMessage, ShowOrigin);
		Messenger.RemoveListener(SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolClickedMessage, UpdateLightsTimeMachine);
	}

	private void OnQuestCompleted(QuestMessageArgs args) {
		if(args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
			SetTimeFrozen(false);
		else if(args.quest.Id == (int)QuestId.PA4_DestroyTimeTravelMachine) 
			UpdateLightsTimeMachine();
		else if(args.quest.Id == (int)QuestId.PA5_StopArmyTimeThieves)
			JismondiStageBehaviour.ToggleLevelTrigger(true);
	}

	private void OnQuestAssigned(QuestMessageArgs args) {
		if(args.quest.Id == (int)QuestId.PA4_FindStoneOriginalFire)
			OpenMortenTent(true);
	}

	/// <summary>
	/// FROZEN and ACTIVE are set opposite, and the time machine and stage receive the same flag.
	/// </summary>
	private void SetTimeFrozen(bool frozen) {
		GameObject states = GameObject.Find("STATES");
		states.FindChild("FROZEN").SetActive(frozen);
		states.FindChild("ACTIVE").SetActive(!frozen);

		FindObjectOfType<TimeTravelMachine>().SetFrozen(frozen);

		JismondiStageBehaviour.SetFreezeVisually(frozen);
	}

	private void PlaceKeyOriginGate() {
		// The key is placed only while its quest is open and the bear sleeps.
		if(GameController.Story.QuestMan.IsCompleted(QuestId.PA4_FindKeyOriginGate) == false && SBP_BearMassis_Gatekeeper.WentToSleep) {
			Actor keyOriginGate = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.KeyOriginGate);

			// An empty scene means the key has not been placed yet; once it is placed and saved,
			// later calls skip it.
			if(keyOriginGate.State.CurrentScene == string.Empty) {
				keyOriginGate.State.CurrentScene = GlobalNames.PlanetapieJismondi;
				keyOriginGate.State.SpawnPoint = "KeyOriginGateSpawn";
				keyOriginGate.State.CurrentBehaviour = "CollectibleItem";
				keyOriginGate.ForceInitialize();

				StateSaveRequest ssr = new StateSaveRequest();
				ssr.Add(keyOriginGate.State);
				ssr.Execute();
			}
		}
	}

	private void UpdateLightsTimeMachine() {
		// Lights are on only after the symbol is clicked and before the machine is destroyed.
		bool shouldLightOn = !GameController.Story.QuestMan.IsCompleted(QuestId.PA4_DestroyTimeTravelMachine) && SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolHasBeenClicked;
		FindObjectOfType<TimeTravelMachine>().SetLights(shouldLightOn);
	}

	private void ShowOrigin() {
		JismondiStageBehaviour.OpenHatch();
	}

	private void OpenMortenTent(bool open) {
		GameObject mortenTent = GameObject.Find("MortenTent");
		mortenTent.FindChild("Open").SetActive(open);
		mortenTent.FindChild("Closed").SetActive(!open);
	}
}
