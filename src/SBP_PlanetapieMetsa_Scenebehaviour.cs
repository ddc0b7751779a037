/*
 * Handles the Metsa scene. It fires the visitedmetsa action once the load screen is gone. It
 * records in scene state the first time the player enters the Kronman house trigger. It raises the
 * origin-shrine elevator when arriving from the Metsa origin scene.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_PlanetapieMetsa_Scenebehaviour : MonoBehaviour {
	private static readonly string kronmanHouseTrigger = "KronmanHouseTrigger";
	private static readonly string visitedKronmansPlaceProperty = "VisitedKronmansPlace";
	private static readonly string toOriginShrineElevatorName = "ToOriginShrineElevator";

	private IEnumerator Start() {
		while(MonoSingleton<UIController>.Instance.IsLoadscreenActive)
			yield return null;

		Actions.PressedButtonAction("visitedmetsa");
	}

	private void Awake() {
		SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

		// Listens only until the visit has been saved; later loads skip the listener.
		if(!sceneState.GetBool(visitedKronmansPlaceProperty)) 
			Messenger.AddListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);		

		if(MonoSingleton<GameController>.Instance.PreviousScene == GlobalNames.PlanetapieMetsaOrigin)
			SetSceneForMetsaOriginExit();
	}

	private void OnDestroy() {
		Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
	}	

	private void OnTriggerEntered(TriggerMessageArgs args) {
		if(args.triggerGameObject.name != kronmanHouseTrigger)
			return;

		// Unsubscribes before saving, so the flag is written once per scene load even if the
		// trigger is entered again.
		Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);

		StateSaveRequest ssr = new StateSaveRequest();
		SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
		sceneState.SetBool(visitedKronmansPlaceProperty, true);

		ssr.Add(sceneState);
		ssr.Execute();
	}

	private void SetSceneForMetsaOriginExit() {
		GameObject toMetsaOriginElevator = GameObject.Find(toOriginShrineElevatorName);
		// The shrine elevator uses the same component as the school elevator.
		SBP_Cyrimexschool_Elevator elevator = toMetsaOriginElevator.GetComponent<SBP_Cyrimexschool_Elevator>();
		elevator.ForceElevatorUp();
	}
}
