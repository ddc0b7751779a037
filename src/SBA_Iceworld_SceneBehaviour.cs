/*
 * Sets up the ice world scene to match quest progress and keeps it in step as quests, dialogs,
 * acts and item pickups change. Start dresses the player in inuit clothes and subscribes to
 * messages. It then applies each part of the scene once: squirrel door, ladder bridge, campfire,
 * ice bridge with river flow or hidden canoe, aquamarines, river material and music. Each handler
 * reapplies only the part tied to what changed. The assign, complete and dialog handlers also
 * rerun PlayCorrectMusic, and OnDestroy removes the listeners.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;

public class SBA_Iceworld_SceneBehaviour : MonoBehaviour
{
	private DirtyRiverBehaviour _river;
	private GameObject _singingMusic;
	private GameObject _drumMusic;
	private GameObject _jamMusic;

	private void Awake()
	{
		// The river is cached in Awake so SetRiverMaterial can use it from Start and on act
		// changes.
		_river = GameObject.Find("River").GetComponent<DirtyRiverBehaviour>();
	}

	private void Start()
	{
		ApplyClothes();
		QuestManager questMan = GameController.Story.QuestMan;
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.AddListener(Messages.ActChanged, OnActChanged);
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		bool squirrelsQuestAssigned = questMan.IsAssigned(QuestId.AA4_CatchThiefs);
		UpdateSquirrelsDoor(squirrelsQuestAssigned);
		// Bridge progress only needs tracking while the bridge quest is unfinished.
		if (!questMan.IsCompleted(QuestId.AA4_ConstructBridge))
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		}
		UpdateLadderBridge();
		ShowSquirrelsFire(!questMan.IsCompleted(QuestId.AA4_StopMeltingIce));
		bool icebridgeComplete = questMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome);
		ShowIceBridgeComplete(icebridgeComplete);
		// A finished ice bridge reverses the river flow; before that the canoe is hidden. Both
		// happen only here, at scene start.
		if (icebridgeComplete)
		{
			ReverseRiverFlow();
		}
		else
		{
			HideCanoe();
		}
		if (questMan.IsCompleted(QuestId.AA4_ExtractAquamarinesFromIce))
		{
			HideAquamarines();
		}
		SetRiverMaterial();
		var music = GameObject.Find("Music");
		_drumMusic = music.FindChild("DrumMusic");
		_singingMusic = music.FindChild("SingingMusic");
		_jamMusic = music.FindChild("JamMusic");
		PlayCorrectMusic();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.RemoveListener(Messages.ActChanged, OnActChanged);
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnItemCollected(ActorMessageArgs args)
	{
		// Any of these pickups counts as the same collected-junk button action.
		if (args.actor.ActorId == ActorId.PolarBearJunk ||
			args.actor.ActorId == ActorId.Remote ||
			args.actor.ActorId == ActorId.Canoe ||
			args.actor.Id == InstanceIds.Trinket7)
		{
			Actions.PressedButtonAction("collectedpolarbearjunk");
		}
	}

	private void ApplyClothes()
	{
		GameController.Instance.PlayerCreator.ApplyPart("inuitboots");
		GameController.Instance.PlayerCreator.ApplyPart("inuitcoat");
		GameController.Instance.PlayerCreator.ApplyPart("inuithat");
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		switch (args.quest.Id)
		{
			case (int)QuestId.AA4_CatchThiefs:
				UpdateSquirrelsDoor(true);
				break;
		}
		PlayCorrectMusic();
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		switch (args.quest.Id)
		{
			case (int)QuestId.AA4_ConstructBridge:
				UpdateLadderBridge();
				break;
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		switch (args.quest.Id)
		{
			case (int)QuestId.AA4_ConstructBridge:
				UpdateLadderBridge();
				break;
			case (int)QuestId.AA4_StopMeltingIce:
				ShowSquirrelsFire(false);
				break;
			case (int)QuestId.AA4_ExtractAquamarinesFromIce:
				HideAquamarines();
				break;
		}
		PlayCorrectMusic();
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		PlayCorrectMusic();
	}

	private void OnActChanged()
	{
		SetRiverMaterial();
	}

	private void UpdateLadderBridge()
	{
		Quest bridgeQuest = GameController.Story.QuestMan.GetQuest(QuestId.AA4_ConstructBridge);
		IceworldLadderBridge ladder = GameObject.Find("LADDERS").GetComponent<IceworldLadderBridge>();
		ladder.ShowLadderTwo(bridgeQuest.Completed);
		// The first ladder appears after at least one condition and the second only when the quest
		// is complete. For example, one of two conditions done shows only the first ladder.
		ladder.ShowLadderOne(bridgeQuest.NbCompletedConditions >= 1);
	}

	private void ShowIceBridgeComplete(bool show)
	{
		var iceworldLake = GameObject.Find("STATESBRIDGE");
		var frozen = iceworldLake.FindChild("FROZEN");
		var melting = iceworldLake.FindChild("MELTING");
		frozen.SetActive(show);
		melting.SetActive(!show);
	}

	private void ReverseRiverFlow()
	{
		var river = GameObject.Find("River");
		var uvScroll = river.GetComponents<ScrollingUVs>();

		for (int i = 0; i < uvScroll.Length; ++i)
		{
			// Negating the rate flips the scroll direction. A second call would restore it, so
			// this must run once per load.
			uvScroll[i].uvAnimationRate *= -1;
		}
	}

	private void SetRiverMaterial()
	{
		// The river is set dirty only in act 5 before the purify quest is complete; in every other
		// case its material is left as it is.
		if (GameController.Story.CurrentAct != 5)
		{
			return;
		}
		if (GameController.Story.QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver))
		{
			return;
		}
		_river.SetRiverClean(false);
	}

	void HideCanoe()
	{
		GameObject.Find("CanoeToPortAquas").SetActive(false);
	}

	private void ShowSquirrelsFire(bool show)
	{
		var fire = GameObject.Find("Campfire");
		fire.SetActive(show);
		var squirrelState = GameObject.Find("STATES");
		var frozen = squirrelState.FindChild("FROZEN");
		var melting = squirrelState.FindChild("MELTING");
		// A shown fire goes with the melting state, and a hidden fire with the frozen state.
		frozen.SetActive(!show);
		melting.SetActive(show);
	}

	private void HideAquamarines()
	{
		var aquamarines = GameObject.Find("Aquamarines");
		aquamarines.SetActive(false);
	}

	private void UpdateSquirrelsDoor(bool canBeOpened)
	{
		var squirrelsDoor = GameObject.Find("SquirrelsDoor");
		var doorBehaviour = squirrelsDoor.GetComponent<SquirrelsDoorBehaviour>();
		doorBehaviour.SetDoorToBeOpenable(canBeOpened);
	}

	/// <summary>
	/// Branches run from the latest story point to the earliest, and the first match wins. If none
	/// matches, the music stays as it was. For example, with the purify quest assigned but not
	/// complete, singing plays, drums stop and jam turns off.
	/// </summary>
	private void PlayCorrectMusic()
	{
		var questMan = GameController.Story.QuestMan;
		if (questMan.IsCompleted(QuestId.AA5_PurifyIceRiver))
		{
			PlayDrumMusic();
			PlaySingingMusic();
		}
		else if (questMan.IsAssigned(QuestId.AA5_PurifyIceRiver))
		{
			PlaySingingMusic();
			StopDrumMusic();
		}
		else if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_BabyDragonComesToIceCave))
		{
			PlayJammingMusic();
		}
		else if (questMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce))
		{
			PlaySingingMusic();
			PlayDrumMusic();
		}
		else if (questMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome))
		{
			PlaySingingMusic();
		}
		else if (questMan.IsCompleted(QuestId.AA4_GetRemoteAndCanoe))
		{
			StopDrumMusic();
		}
		else if (questMan.IsAssigned(QuestId.AA4_GetMickyAndKwickyHome) && questMan.IsCompleted(QuestId.AA4_FindArcticSuitSpeurneus))
		{
			PlayDrumMusic();
		}
	}

	/// <summary>
	/// Drum and singing both switch jam off, and jam switches both off, so jam never overlaps them.
	/// </summary>
	private void PlayDrumMusic()
	{
		_drumMusic.SetActive(true);
		_jamMusic.SetActive(false);
	}

	private void StopDrumMusic()
	{
		_drumMusic.SetActive(false);
	}

	private void PlaySingingMusic()
	{
		_singingMusic.SetActive(true);
		_jamMusic.SetActive(false);
	}

	private void PlayJammingMusic()
	{
		_jamMusic.SetActive(true);
		_singingMusic.SetActive(false);
		_drumMusic.SetActive(false);
	}

}
