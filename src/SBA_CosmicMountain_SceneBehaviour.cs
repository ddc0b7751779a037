/*
 * Sets the cosmic mountain scene to match story progress and keeps it in step while the scene
 * runs. Start reads quest, dialog and backpack state to set rain and atmosphere, scene music, the
 * roads to the beach and to Hydira, the bush colliders, the stage music, the blanket, the cage
 * plants and the turtle eggs. The quest, dialog and item listeners then apply the same changes
 * when the matching event happens, with rain fading out instead of being switched off. Listeners
 * are added in Start and removed in OnDestroy.
 */
using UnityEngine;
using LocalAtmospheres;

using Lornevel.Story;
using Lornevel;
using Pathfinding;

public class SBA_CosmicMountain_SceneBehaviour : MonoBehaviour
{
	/// <summary>
	/// Seconds that both the rain and the atmosphere take to fade out.
	/// </summary>
	private const float timeForRainToStop = 2f;
	private Rain _rain;
	private LocalAtmosphere _localAtmosphere;
	
	private Renderer _blanketRenderer;
	
	private Renderer _cagePlant1;
	private Renderer _cagePlant2;
	
	private GameObject _brokenEggs;
	private GameObject _completeEggs;
	
	void Start()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		
		_brokenEggs = GameObject.Find("BrokenEgg");
		_completeEggs = GameObject.Find("EggsTurtle");
		
		_rain = GameObject.Find("Rain").GetComponent<Rain>();
		_localAtmosphere = _rain.gameObject.FindChild("SkyboxChanger").GetComponent<LocalAtmosphere>();
		
		// The storm counts as still going until AA2_StopStorm is completed.
		var isRaining = !GameController.Story.QuestMan.IsCompleted(QuestId.AA2_StopStorm);
		if(isRaining)
		{
			_rain.enabled = true;
		}
		else
		{
			//Stop the rain
			_rain.gameObject.SetActive(false);
			// With the storm over, scene music is turned on and the atmosphere is destroyed at
			// once instead of faded.
			ActivateSceneMusic();
			
			Destroy(_localAtmosphere);
			//Remove Atmosphere
			OpenRoadToBeach();
		}
		
		var balthsarsBushCanShrink = GameController.Story.QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);
		SetBalthasarsBushToShrink(balthsarsBushCanShrink);
		
		bool askHydira = GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_SpeurneusAudioToAras);
		if (askHydira)
			OpenHydirasPlace();

		// The party counts as over after the Calypso bar quest or once the frog band prop is in
		// the backpack.
		bool partyOver = GameController.Story.QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar) ||
			GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FrogBandProp);
		SetFlamingoMusic(partyOver);
		// Flamingo and frog stage music are always set opposite to each other.
		SetFrogMusic(!partyOver);

		_blanketRenderer = GameObject.Find("BlanketSnake").GetComponent<Renderer>();
		_blanketRenderer.enabled = GameController.Story.QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon);

		_cagePlant1 = GameObject.Find("CagePlant1").GetComponent<Renderer>();
		_cagePlant2 = GameObject.Find("CagePlant2").GetComponent<Renderer>();
		// Both cage plants stay visible until the Sibold testimony dialog has finished.
		_cagePlant1.enabled = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_SiboldTestifies);
		_cagePlant2.enabled = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_SiboldTestifies);

		SetTurtleEggs(GameController.Story.QuestMan.IsCompleted(QuestId.AA5_GetBabyTurtlesToSea));
	}
	
	void ActivateSceneMusic()
	{
		// Forces music on for the current scene before starting its default music.
		var levelInfo = (LevelInfo)MonoSingleton<GameController>.Instance.GetLevelInfo(MonoSingleton<GameController>.Instance.CurrentScene);
		levelInfo.MusicEnabledOverride = LevelInfo.SceneMusicEnabledOption.MusicOn;
		MonoSingleton<GameController>.Instance.MusicMan.StartDefaultSceneMusic(MonoSingleton<GameController>.Instance.CurrentScene);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}
	
	void OnItemCollected(ActorMessageArgs args)
	{
		// Matches the backpack check in Start, so collecting the prop stops the frog music at
		// once.
		if (args.actor.ActorId == ActorId.FrogBandProp)
			SetFrogMusic(false);
	}
	
	void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA2_StopStorm)
		{
			MakeItStopRaining();
			OpenRoadToBeach();
		}
		else if (args.quest.Id == (int)QuestId.AA5_RescueBabyDragon)
			_blanketRenderer.enabled = true;
		else if (args.quest.Id == (int)QuestId.AA5_GetBabyTurtlesToSea)
			SetTurtleEggs(true);
	}

	void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA2_SpeurneusAudioToAras)
			OpenHydirasPlace();
		else if (args.dialog == DialogNames.AA5_SiboldTestifies)
		{
			_cagePlant1.enabled = false;

			_cagePlant2.enabled = false;
		}
	}
	
	void MakeItStopRaining()
	{
		// Detaches the atmosphere from the rain object before both are faded out.
		_localAtmosphere.transform.parent = null;
		if( _rain != null )
		{
			_rain.Stop(timeForRainToStop);
		}
		
		if( _localAtmosphere != null )
		{
			// The same two seconds as the rain, so both end together.
			_localAtmosphere.RemoveOverTime(timeForRainToStop);
		}
		
		ActivateSceneMusic();
	}

	void SetBalthasarsBushToShrink(bool canShrink)
	{
		var plantsGameObject = GameObject.Find("BalthasarAnimatedBushes");
		var collider = plantsGameObject.FindChild("COLLIDER");
		var triggers = plantsGameObject.FindChild("TRIGGERS");
		
		// Exactly one of the solid collider and the shrink triggers is active at a time.
		collider.SetActive(!canShrink);
		triggers.SetActive(canShrink);
	}

	void SetFlamingoMusic(bool play)
	{
		var flamingoMusicGameObject = GameObject.Find("StageMusic").FindChild("FlamingoMusic");
		flamingoMusicGameObject.SetActive(play);
	}

	void SetFrogMusic(bool play)
	{
		var flamingoMusicGameObject = GameObject.Find("StageMusic").FindChild("FrogMusic");
		flamingoMusicGameObject.SetActive(play);
	}

	void OpenHydirasPlace()
	{
		GameObject.Find("HydirasBlockade").SetActive(false);
		// Applies the graph update so the pathfinding graph matches the removed blockade.
		GameObject.Find("HydirasBlockadeGraphSceneUpdate").GetComponent<GraphUpdateScene>().Apply();
	}

	void OpenRoadToBeach()
	{
		GameObject.Find("Blockade").SetActive(false);
		GameObject.Find("BlockadeGraphSceneUpdate").GetComponent<GraphUpdateScene>().Apply();
	}

	void SetTurtleEggs(bool eggsOpened)
	{
		// Broken and whole eggs are always shown opposite to each other.
		_brokenEggs.SetActive(eggsOpened);
		_completeEggs.SetActive(!eggsOpened);
	}
}
