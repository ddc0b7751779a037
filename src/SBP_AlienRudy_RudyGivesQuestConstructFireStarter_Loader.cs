/*
 * Puts the actor at Jangwa with a click dialog that hands out the construct-fire-starter quest.
 * While that quest is unassigned, the actor is highlighted and the dialog assigns it. When the
 * start-dreamline quest is completed, it hands over to the booster chip loader. It also
 * re-initializes the actor when the construct quest is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_RudyGivesQuestConstructFireStarter_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA5_StartDreamline); } }
	protected override string NextStoryStateLoader { get { return "SBP_AlienRudy_GiveBoosterChip_Loader"; } }
	protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.PA5_ConstructFireStarter); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "AlienRudySpawn";
		DefaultStoryBehaviourParameters par = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		par.OnClickDialog = DialogNames.PA5_RudyGivesQuestConstructFireStarter;
		par.DisableHighlightOnDialog = true;
		par.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		// After assignment the parameters still play the dialog on click, but there is no start
		// highlight and no quest to assign.
		if (ActiveInStory)
		{
			par.HighlightOnStart = ActiveInStory;
			par.ActionsOnDialog.AddQuestToAssign(QuestId.PA5_ConstructFireStarter);
		}
	}

	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnQuestComplete(QuestMessageArgs args)
	{
		// Quest ids are compared as ints; completions of any other quest are ignored.
		if (args.quest.Id == (int)QuestId.PA5_ConstructFireStarter)
		{
			Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
		}
	}
}
