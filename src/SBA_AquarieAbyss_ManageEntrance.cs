/*
 * Sets up the abyss entrance scene from story progress and reports itself loaded at the end of
 * Start. Awake caches the bubble particle objects, the anchor and the chain, and hides the anchor
 * and chain once AA1_WeighAnchor is completed. Start sets the particles and the player's state
 * from the decompression chamber door's "Opened" flag, then closes the cave and lab portals when
 * their quests are not yet done. The door update runs again when the open gate cutscene ends.
 * Collecting the metal trunk or either trinket sends one button action. Listeners added in Awake
 * are removed in OnDestroy.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_AquarieAbyss_ManageEntrance : MonoBehaviour, ISceneLoadable
{
	private bool _isLoaded = false;
	
	/// <summary>
	/// Filled in the same order as waterEffectParticles, one entry per name.
	/// </summary>
	private GameObject[] _bubbleParticles;
	
	readonly string[] waterEffectParticles =
	{
		"EntranceParticles","CameraBubbles"
	};
	
	GameObject _anchor;
	GameObject _chain;

	public bool IsLoadableLoaded { get { return _isLoaded; } }
	public bool UnregisterWhenFinished{ get { return true; } }

	void Awake()
	{
		GetBubbleParticles();
		Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
		
		_anchor = GameObject.Find("PolpoAnchor");
		_chain = GameObject.Find("Chain");

		// Anchor and chain always share the same state.
		_anchor.SetActive(!GameController.Story.QuestMan.IsCompleted(QuestId.AA1_WeighAnchor));
		_chain.SetActive(!GameController.Story.QuestMan.IsCompleted(QuestId.AA1_WeighAnchor));

		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	void OnItemCollected(ActorMessageArgs args)
	{
		// Any of the three matching actors sends the same action string.
		if ( (args.actor.ActorId == ActorId.MetalTrunk) || 
			 (args.actor.Id == InstanceIds.Trinket2) || 
		     (args.actor.Id == InstanceIds.Trinket1) )
			Actions.PressedButtonAction("foundsandheaptreasure");
	}

	void GetBubbleParticles()
	{
		int nOfParticles = waterEffectParticles.Length;
		_bubbleParticles = new GameObject[nOfParticles];
		for(int i = 0; i < nOfParticles; i++)
		{
			// GameObject.Find only finds active objects, so these must be active when Awake runs
			// or the entry is null.
			_bubbleParticles[i] = GameObject.Find(waterEffectParticles[i]);
		}
	}

	// Use this for initialization
	void Start ()
	{	
		UpdateDecompressionChamber();
		CloseScenePortalsIfNeeded();
		// Set last, so the scene only counts as loaded after the door and the portals are set.
		_isLoaded = true;
	}

	#region Close Portals

	void CloseScenePortalsIfNeeded()
	{
		CloseHydiraCaveIfNeeded();
		CloseAquaticLabIfNeeded();
	}

	void CloseHydiraCaveIfNeeded()
	{
		if(!GameController.Story.QuestMan.IsCompleted(QuestId.AA1_ListenAudioTapeKosmonMQ))
		{
			SetLevelPortalOpenend("HydiraCaveEntranceMaster", false);
		}
	}

	void CloseAquaticLabIfNeeded()
	{
		var questMan = GameController.Story.QuestMan;
		// The lab stays closed unless both quests are assigned.
		if (!questMan.IsAssigned(QuestId.AA1_ContentLetter) || !questMan.IsAssigned(QuestId.AA1_FindAltFuel))
		{
			SetLevelPortalOpenend("LabEntranceMaster", false);
		}
	}

	static void SetLevelPortalOpenend(string portalMasterName, bool isOpen)
	{
		var entranceMaster = GameObject.Find(portalMasterName);
		// Shows the "Open" child and hides the "Closed" child, or the reverse.
		entranceMaster.FindChild("Open").SetActive(isOpen);
		entranceMaster.FindChild("Closed").SetActive(!isOpen);
	}

	#endregion


	void OnCutsceneEnded(string cutscene)
	{
		if (cutscene == GlobalNames.AA1OpenGateCutscene)
		{
			UpdateDecompressionChamber();
		}
	}
	
	void UpdateDecompressionChamber()
	{
		var door = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DecompressionChamberDoor);
		var doorIsOpen = door.State.GetBool("Opened");
		
		// Particles are shown exactly while the door is open.
		var particleObjCount = _bubbleParticles.Length;
		for(int i = 0; i < particleObjCount; i++)
		{
			_bubbleParticles[i].SetActive(doorIsOpen);
		}
		if(doorIsOpen)
		{
			var playerController = Lornevel.MonoSingleton<GameController>.Instance.PlayerController;
			// An open door puts the player into the Underwater state unless already in it.
			if(playerController.CurrentState.Id != FiniteStateMachine.FsmState.Underwater)
			{
				playerController.SetState(FiniteStateMachine.FsmState.Underwater, null);
			}
		}
		else
		{
			var playerController = Lornevel.MonoSingleton<GameController>.Instance.PlayerController;
			// A closed door restores the player's previous state unless the player is already
			// walking.
			if(playerController.CurrentState.Id != FiniteStateMachine.FsmState.Walk)
			{
				playerController.SetPreviousState();
			}
		}
	}
}
