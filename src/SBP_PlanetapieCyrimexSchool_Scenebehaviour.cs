/*
 * Sets up the school scene on load from saved story state. It hides the throne trigger unless the
 * throne was opened, and restores the raised elevator and open throne when arriving from the
 * spybond office. It makes sure a Celery collectible exists at its spawn point, shows the
 * end-party props in act 6, and switches between frozen and normal time by quest progress.
 * Afterwards it turns Celery or Kijani pickups into story button actions and rechecks the party
 * props on act changes; OnDestroy removes both listeners.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_PlanetapieCyrimexSchool_Scenebehaviour : MonoBehaviour {
	/// <summary>
	/// Scene-state bool key; public so other code can read or set the same flag.
	/// </summary>
	public static readonly string HasThroneBeenOpened = "HasThroneBeenOpened";

	/// <summary>
	/// Scene-state key that stores the state id of the Celery actor placed in this scene.
	/// </summary>
	private static readonly string CeleryState = "CeleryInCyrimexSchool";
	private static readonly string CelerySpawn = "CelerySpawn";

	private void Awake() {
		// Until the throne has been opened, its animation trigger object is switched off.
		if(!GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool(HasThroneBeenOpened))
			DeactivateThroneTrigger();

		// Coming back from the office, the scene must match where the player left it: elevator up
		// and throne open.
		if(MonoSingleton<GameController>.Instance.PreviousScene == GlobalNames.PlanetapieOfficeSpybond) 
			SetSceneForOfficeSpybondExit();

		PlaceCelery();
		CheckEndPartyVisual();

		// 'act2: dismantle time thermos one' has not completed		
		bool frozen = !GameController.Story.QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);
		SetTimeFrozen(frozen);		

		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.AddListener(Messages.ActChanged, CheckEndPartyVisual);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.RemoveListener(Messages.ActChanged, CheckEndPartyVisual);
	}

	private void CheckEndPartyVisual() {
		// Props only change in act 6; in other acts they keep the state the scene was built with.
		if(GameController.Story.CurrentAct != 6)
			return;

		GameObject endParty = GameObject.Find("EndPartyParent");
		
		if(endParty == null) {
			Debug.LogError("End party props not found");
			return;
		}

		// Enables every direct child; the parent must itself be active, since GameObject.Find only
		// returns active objects.
		foreach(Transform child in endParty.transform)
			child.gameObject.SetActive(true);
	}

	private void OnItemCollected(ActorMessageArgs args) {
  		// Any other collected actor is ignored.
  		switch(args.actor.ActorId) {
		case ActorId.Celery:
			Actions.PressedButtonAction("collectedcelery");
			break;		
		case ActorId.Kijani:
			Actions.PressedButtonAction("collectedkijani");
			break;
		}
	}

	private void DeactivateThroneTrigger() {
		GameObject throneAnimTrigger = GameObject.Find("ThroneAnimTrigger");

		if(throneAnimTrigger != null)
			throneAnimTrigger.SetActive(false);
	}

	/// <summary>
	/// A stored id is reused only if that actor still points at this scene and CelerySpawn.
	/// Otherwise a new Celery is cloned from the template and placed, its id is written back, and
	/// actor and scene state are saved in one request.
	/// </summary>
	private void PlaceCelery() {
		SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
		ActorManager actorMan = GameController.Story.ActorMan;

		Actor actorOut = null;
		string Schoolscene = GlobalNames.PlanetapieCyrimexSchool;

		if (sceneState.HasValue(CeleryState)) {
			string actorValue = sceneState.GetString(CeleryState);
			// See if we can find the actor using ID from scene state
			actorOut = actorMan.GetActorByStateId(actorValue);

			// check if this instance really is in the correct scene and spawn point
			if(actorOut == null || actorOut.State.CurrentScene != Schoolscene || actorOut.State.SpawnPoint != CelerySpawn)
				actorOut = null;
		}
		// Celery doesn't exist in this game save, create one!
		if (actorOut == null) {
			Actor visitorTemplate = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Celery);
			actorOut = GameController.Story.ActorMan.CreateNewActor(visitorTemplate);

			actorOut.State.SpawnPoint = CelerySpawn;
			actorOut.State.CurrentScene = Schoolscene;
			actorOut.State.CurrentBehaviour = "CollectibleItem";

			actorOut.ForceInitialize();

			// Recording the id lets the next load find this instance instead of creating another.
			sceneState.SetString(CeleryState, actorOut.Id);

			StateSaveRequest ssr = new StateSaveRequest();
			ssr.Add(actorOut.State);
			ssr.Add(sceneState);
			ssr.Execute();
		}
	}

	private void SetSceneForOfficeSpybondExit() {
		// Uses the first elevator component found in the scene.
		FindObjectOfType<SBP_Cyrimexschool_Elevator>().ForceElevatorUp();

		// Sets the throne's animator trigger directly, then disables the trigger object to match
		// the opened state.
		GameObject.Find("THRONEROOM").FindChild("Throne").GetComponent<Animator>().SetTrigger("InstantOpen");

		DeactivateThroneTrigger();
	}

	/// <summary>
	/// The FROZEN and NORMAL roots are always set opposite, so exactly one is active.
	/// </summary>
	private void SetTimeFrozen(bool frozen) {
		GameObject states = GameObject.Find("STATEMASTER");
		states.FindChild("FROZEN").SetActive(frozen);
		states.FindChild("NORMAL").SetActive(!frozen);
	}	
}
