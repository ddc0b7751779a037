/*
 * Builds the Jangwa scene state in Awake. It adds the shrine and shrine-stairs logic components.
 * For each progress item (Zola running away, the switch, the green flower, the three symbol rocks
 * and frozen time), it applies the current state to the scene objects. If an item is still
 * pending, it subscribes to the message that will complete it. Handlers update the objects when
 * their message arrives, and several of them unsubscribe themselves. OnDestroy removes every
 * listener, whether or not Awake added it.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Pathfinding;

public class SBP_PlanetapieJangwa_Scenebehaviour : MonoBehaviour
{
	void Awake()
	{
		var dm = GameController.Story.DialogMan;
		var qm = GameController.Story.QuestMan;

		gameObject.AddComponent<SBP_PlanetapieJangwa_ShrineLogic>();
		gameObject.AddComponent<SBP_PlanetapieJangwa_ShrineStairsLogic>();

		var zola = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Zola);
		// The Ndoto Koloni door trigger is active only once Zola has run away; otherwise it waits
		// for the arrival message.
		bool zolaRanAway = zola.State.GetBool(SBP_Zola_StartAct1.RunAwayParameter);
		if (!zolaRanAway)
		{
			Messenger.AddListener(SBP_Zola_StartAct1.ArrivedAtPipistrello, OnZolaArrivedAtThePipistrello);
		}
		ActivateNdotoKoloniTrigger(zolaRanAway);

		bool pulledSwitch = SBP_JangwaSwitch_PullSwitch.Pulled;
		if (!pulledSwitch)
		{
			Messenger.AddListener(SBP_JangwaSwitch_PullSwitch.PulledSwitchMessage, OnPulledSwitch);
		}
		// The closed rock stays shown until the switch is pulled.
		ShowFloatingRock(!pulledSwitch);

		SceneState currentSceneState = GameController.Story.SceneStateMan.GetCurrentSceneState ();
		// The green flower one-liner plays at most once per scene state, because the flag is saved
		// the first time it fires.
		if (!currentSceneState.GetBool (sawGreenFlowerState))
		{
			Messenger.AddListener<TriggerMessageArgs> (Messages.TriggerEntered, OnTriggerEntered);
		}

		bool rockGateOpened = SBP_SymbolRockWolfRaven_Active.SymbolHasBeenClicked;
		if(rockGateOpened)
		{
			HideRockWolfRavenGate();
		}
		else
		{
			Messenger.AddListener(SBP_SymbolRockWolfRaven_Active.SymbolClickedMessage, OnClickedSymbolRockWolfRavenGate);
		}

		bool rockSerpentOpened = SBP_SymbolRockRainbowSerpent_Active.SymbolHasBeenClicked;
		if (rockSerpentOpened)
		{
			HideRockRainbowSerpent();
		}
		else
		{
			Messenger.AddListener(SBP_SymbolRockRainbowSerpent_Active.SymbolClickedMessage, OnClickedSymbolRainbowSerpent);
		}

		bool rockJismondiActive = SBP_SymbolRockJismondi_Active.SymbolHasBeenClicked;
		if(rockJismondiActive)
		{
			ActivateJismondiEntrance();
		}
		else
		{
			Messenger.AddListener(SBP_SymbolRockJismondi_Active.SymbolClickedMessage, OnJismondiEntranceActivated);
		}

		// Time stays frozen until PA2_DismantleTimeThermosOne is complete.
		bool timeFrozen = !qm.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);
		SetTimeFrozen(timeFrozen);
		if(timeFrozen)
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		}

		// Item collection is listened to unconditionally, unlike the progress messages above.
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener(SBP_Zola_StartAct1.ArrivedAtPipistrello, OnZolaArrivedAtThePipistrello);
		Messenger.RemoveListener(SBP_JangwaSwitch_PullSwitch.PulledSwitchMessage, OnPulledSwitch);
		Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
		Messenger.RemoveListener(SBP_SymbolRockWolfRaven_Active.SymbolClickedMessage, OnClickedSymbolRockWolfRavenGate);
		Messenger.RemoveListener(SBP_SymbolRockRainbowSerpent_Active.SymbolClickedMessage, OnClickedSymbolRainbowSerpent);
		Messenger.RemoveListener(SBP_SymbolRockJismondi_Active.SymbolClickedMessage, OnJismondiEntranceActivated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	void OnItemCollected (ActorMessageArgs args)
	{
		// Each listed actor maps to one button action; any other actor is ignored.
		switch (args.actor.ActorId)
		{
			case ActorId.Wasilango:
				Actions.PressedButtonAction ("collectedwasilango");
				break;
			case ActorId.WrongScrewdriver:
				Actions.PressedButtonAction (SBP_PlanetapieNdotoKoloni_Scenebehaviour.CollectedScrewdriverAction);
				break;
		}
	}

	void OnZolaArrivedAtThePipistrello()
	{
		// Unsubscribes so the trigger is activated only once.
		Messenger.RemoveListener(SBP_Zola_StartAct1.ArrivedAtPipistrello, OnZolaArrivedAtThePipistrello);
		ActivateNdotoKoloniTrigger(true);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
		{
			SetTimeFrozen(false);
		}
	}

	private void OnClickedSymbolRockWolfRavenGate()
	{
		HideRockWolfRavenGate();
	}

	private void OnClickedSymbolRainbowSerpent()
	{
		HideRockRainbowSerpent();
	}

	private void OnJismondiEntranceActivated()
	{
		ActivateJismondiEntrance();
	}

	private static readonly string sawGreenFlowerState = "sawgreenflower";

	void OnTriggerEntered (TriggerMessageArgs args)
	{
		// Only the trigger named GreenFlowerTrigger counts. The one-liner is spoken, the flag is
		// saved at once through its own save request, and the listener is removed so it does not
		// fire again during this visit.
		if (args.triggerGameObject.name == "GreenFlowerTrigger") {
			PlayerOneliners.SpeakOneliner ("GreenFlower", 2);
			SceneState currentSceneState = GameController.Story.SceneStateMan.GetCurrentSceneState ();
			currentSceneState.SetBool (sawGreenFlowerState, true);

			StateSaveRequest ssr = new StateSaveRequest ();
			ssr.Add (currentSceneState, false);
			ssr.Execute ();

			Messenger.RemoveListener<TriggerMessageArgs> (Messages.TriggerEntered, OnTriggerEntered);
		}
	}

	void OnPulledSwitch()
	{
		ShowFloatingRock(false);
	}

	void ActivateNdotoKoloniTrigger(bool active)
	{
		var doorTriggers = GameObject.Find("Doortriggers");
		doorTriggers.FindChild("To Ndoto Koloni").SetActive(active);
	}

	void ShowFloatingRock(bool show)
	{
		GameObject rockGate = GameObject.Find("RockGatePortal");
		rockGate.FindChild("Closed").SetActive(show);
		rockGate.FindChild("Open").SetActive(!show);
		// Reapplies this object's pathfinding graph update, so navigation follows the newly shown
		// variant.
		rockGate.GetComponent<GraphUpdateScene>().Apply();
	}

	private void HideRockWolfRavenGate()
	{
		// The gateway stays active; only its gate child is hidden.
		GameObject rockGate = GameObject.Find("MetsaShrineGateway").FindChild("gate");
		rockGate.SetActive(false);
	}

	private void HideRockRainbowSerpent()
	{
		GameObject rockGate = GameObject.Find("RainbowSnakeGateway");
		rockGate.SetActive(false);
	}

	private void SetTimeFrozen(bool frozen)
	{
		// FROZEN and ACTIVE are toggled to opposite values, so one shows at a time.
		GameObject states = GameObject.Find("STATES");
		states.FindChild("FROZEN").SetActive(frozen);
		states.FindChild("ACTIVE").SetActive(!frozen);
	}

	private void ActivateJismondiEntrance()
	{
		GameObject jismondiEntrance = GameObject.Find("JismondiEntrance");
		// Only opens the entrance; nothing here closes it again.
		jismondiEntrance.FindChild("EntranceOpen").SetActive(true);
		jismondiEntrance.FindChild("EntranceClosed").SetActive(false);
	}
}
