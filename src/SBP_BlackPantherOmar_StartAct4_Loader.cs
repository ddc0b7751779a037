using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The panther is frozen until PA4_DismantleTimeThiefTwo completes, which is the same trigger the
/// other frozen characters use.
/// </summary>
public class SBP_BlackPantherOmar_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_BlackPantherOmar_Unfrozen_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BlackPantherOmarFrozenSpawn";
		Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
	}

	/// <summary>
	/// ▪ Quest start trigger: SBP_BlackPantherOmar_StartAct4_Loader sets the current behaviour to SBP_FrozenBehaviour,
	/// effectively starting the quest execution. 
	/// ▪ Quest end trigger: SBP_BlackPantherOmar_StartAct4_Loader subscribes to messages and waits for the 
	/// message with the id, 420, to trigger, so it can force itself and progress to the next loader behaviour 
	/// in sequence, SBP_BlackPantherOmar_Unfrozen_Loader.
	/// </summary>
	private void Awake() { Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted); }

	private void OnDestroy() { Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted); }

	/// <summary>
	/// Any quest other than PA4_DismantleTimeThiefTwo is ignored, so the panther stays frozen.
	/// </summary>
	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
		{
			// This forces a reload right away so the unfreezing shows at once.
			Actor.ForceInitialize();
		}
	}
}
