/*
 * Places the polar bear at the walking spawn in the ice world with no story behaviour, and reports
 * ready once AA4_CatchThiefs is assigned. Its quest-assigned handler calls Actor.ForceInitialize,
 * not ForceLoaderCheck.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_PolarBear_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_PolarBear_WantsYouToConstructBridge_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.AA4_CatchThiefs);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentWalkingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		// Paired with the removal in OnDestroy.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Quest assignments with any other id leave the actor untouched.
		if (args.quest.Id == 367)
		{
			Actor.ForceInitialize();
		}
	}
}
