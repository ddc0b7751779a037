/*
 * Sets up the Hydira cave and reports itself loaded once Start has run. The stone fish blockade is
 * removed right away when AA1_MoveStonefish is already completed; otherwise a QuestCompleted
 * listener removes it when that quest completes, then unsubscribes. The vortex trigger is active
 * only after act 1.
 */
using Lornevel;
using UnityEngine;
using Lornevel.Story;

public class SBA_AquarieCaveHydira : MonoBehaviour, ISceneLoadable
{
	private bool _finished;
	private const string blockadeName = "StoneFishBlockade";
	private const string vortexTriggerName = "ToAquarieCosmicMountain";

	public bool IsLoadableLoaded { get { return _finished; } }
	public bool UnregisterWhenFinished { get { return true; } }

	private void Start()
	{
		MonoSingleton<GameController>.Instance.RegisterLoadable(this);
		InitializeBlockade();
		// Active only from act 2 on.
		SetVortexTrigger(GameController.Story.CurrentAct > 1);
		_finished = true;
	}

	private void InitializeBlockade()
	{
		if (GameController.Story.QuestMan.IsCompleted(QuestId.AA1_MoveStonefish))
			DisableBlockade();
		else
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnQuestComplete(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA1_MoveStonefish)
		{
			DisableBlockade();
			// The listener is needed only once, so it unsubscribes after the matching quest.
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
		}
	}

	private static void DisableBlockade()
	{
		var blockade = GameObject.Find(blockadeName);
		blockade.SetActive(false);
		var graphSceneUpdate = blockade.GetComponent<Pathfinding.GraphUpdateScene>();
		// Applies the blockade's GraphUpdateScene, so the pathfinding graph matches the blockade
		// being removed.
		graphSceneUpdate.Apply();
	}

	private void SetVortexTrigger(bool active)
	{
		var vortexTrigger = GameObject.Find(vortexTriggerName);
		vortexTrigger.SetActive(active);
	}

}
