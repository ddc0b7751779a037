/*
 * Sets the Port Aquas scenery from story progress: dirty bar or posters, canoe, ice world barrier
 * or arrow sign, and river material. Awake subscribes to quest completion and item pickups, so the
 * bar and river refresh when their quests finish. Start caches the objects those refreshes use and
 * applies each state once.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_PortAquas_SceneBehaviour : MonoBehaviour
{
	GameObject _posters;
	GameObject _dirtyBar;
	DirtyRiverBehaviour _river;

	private void Start()
	{
		var questMan = GameController.Story.QuestMan;
		_posters = GameObject.Find("POSTERS");
		_dirtyBar = GameObject.Find("BARDIRTY");
		// The posters and dirty bar must be found before this call, since it toggles both.
		CheckIsBarDirty();
		bool canoeIsEnabled = questMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome);
		if (!canoeIsEnabled)
		{
			GameObject.Find("Canoe").SetActive(false);
		}
		// After act 3 the barrier is removed. Up to act 3 the barrier stays and the arrow sign is
		// hidden instead.
		if (GameController.Story.CurrentAct > 3)
		{
			GameObject.Find("IceworldBarrier").SetActive(false);
		}
		else
		{
			GameObject.Find("ArrowSignIceWorld").SetActive(false);
		}
		_river = Object.FindObjectOfType<DirtyRiverBehaviour>();
		SetRiverMaterial();
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnItemCollected(ActorMessageArgs args)
	{
		if (args.actor.ActorId == ActorId.CoffeeCup)
		{
			Actions.PressedButtonAction("cleanedacoffeecup");
		}
	}
	
	private void OnQuestComplete(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA3_ExecuteActionPlanCalypsoBar)
		{
			CheckIsBarDirty();
		}
		else if (args.quest.Id == (int)QuestId.AA5_PurifyIceRiver)
		{
			SetRiverMaterial();
		}
	}

	private void CheckIsBarDirty()
	{
		bool barIsClean = GameController.Story.QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar);
		_dirtyBar.SetActive(!barIsClean);
		_posters.SetActive(barIsClean);
	}

	private void SetRiverMaterial()
	{
		// The river is clean in every act except 5. In act 5 it is clean only after the purify
		// quest, so act 5 with the quest open gives false (dirty).
		bool materialState = GameController.Story.CurrentAct != 5 || GameController.Story.QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver);
		_river.SetRiverClean(materialState);
	}
}
