/*
 * Keeps the actor frozen at its Jismondi spawn with the frozen behaviour until the second
 * dismantle-time-thief quest is completed. Then it hands over to the fetch-father loader. A
 * quest-completed listener re-initializes the actor for that quest only.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_ZebraLuc_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_ZebraLuc_WantsYouToFetchHisFather_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "ZebraLucFrozenSpawn";
		Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
	}

	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	/// <summary>
	/// Quest ids are compared as ints; other quest completions leave the actor as it is.
	/// </summary>
	void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
		{
			Actor.ForceInitialize();
		}
	}
}
