/*
 * Places Flip idle by the cosmic sea with no behaviour until the save-Balthasar quest is assigned.
 * A quest-assigned listener, added in Awake and removed in OnDestroy, requests a loader check when
 * that quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Flip_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Flip_WantsToHelpAgainWithTheOxibells_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA4_SaveBalthasar); }
	}

	public override void SetActiveStoryState()
	{
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "FlipCosmicSeaIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
	
	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA4_SaveBalthasar)
		{
			// Checking immediately moves Flip to the oxibell-helping state without waiting for
			// another trigger.
			Actor.ForceLoaderCheck();
		}
	}
}
