/*
 * Places the dreamline control panel at its spawn point with no behaviour. A quest-assigned
 * listener, added in Awake and removed in OnDestroy, forces a loader evaluation when the fire
 * starter quest is assigned.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// The panel is idle until the dreamline quest is assigned.
/// </summary>
public class SBP_DreamlineControlPanel_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA5_StartDreamline); } }
	protected override string NextStoryStateLoader { get { return "SBP_DreamlineControlPanel_AcceptBattery_Loader"; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = "PlanetapieNdotoKoloni";
		Actor.State.SpawnPoint = "DreamlineControlPanelSpawn";
		// The empty behaviour leaves the panel idle until the loader chain moves on.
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

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA5_ConstructFireStarter)
		{
			Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
		}
	}
}
