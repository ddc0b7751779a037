using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Each loader in this chain sets the frozen state first, then hands over to
/// SBP_BearMassis_Unfrozen_Loader once the second time-thief quest is completed.
/// </summary>
public class SBP_BearMassis_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_BearMassis_Unfrozen_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BearMassisFrozenSpawn";
		Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
	}

	/// <summary>
	/// ▪ Quest start trigger: SBP_BearMassis_StartAct4_Loader sets the current behaviour to SBP_FrozenBehaviour,
	/// effectively starting the quest execution. 
	/// ▪ Quest end trigger: SBP_BearMassis_StartAct4_Loader subscribes to messages and waits for the message with the 
	/// id, 420, to trigger, so it can force itself and progress to the next loader behaviour in sequence, 
	/// SBP_BearMassis_Unfrozen_Loader.
	/// </summary>
	private void Awake() { Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted); }

	private void OnDestroy() { Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted); }

	/// <summary>
	/// ForceInitialize runs only for PA4_DismantleTimeThiefTwo, and completing any other quest
	/// leaves the bear frozen.
	/// </summary>
	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
		{
			// Forcing here keeps the bear from waiting frozen until some later check.
			Actor.ForceInitialize();
		}
	}
}
