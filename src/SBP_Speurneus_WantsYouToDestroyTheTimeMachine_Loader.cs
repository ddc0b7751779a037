/*
 * Puts Speurneus at SpeurneusSpawn on PlanetapieJismondi. While PA4_DestroyTimeTravelMachine is
 * unassigned he is highlighted, and a click plays the dialog that assigns that quest. Once it is
 * assigned he stands with no behaviour. The loader advances when PA4_FindStoneOriginalFire is
 * assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Speurneus_WantsYouToDestroyTheTimeMachine_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Speurneus_WithOmar_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA4_FindStoneOriginalFire); }
	}

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsAssigned(QuestId.PA4_DestroyTimeTravelMachine); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "SpeurneusSpawn";
		if (ActiveInStory)
		{
			var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			param.OnClickDialog = DialogNames.PA4_SpeurneusGivesQuestDestroyTimeTravelMachine;
			param.HighlightOnStart = true;
			param.DisableHighlightOnDialog = true;
			param.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_DestroyTimeTravelMachine);
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
	
	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	/// <summary>
	/// This assignment is the one ActiveInStory tests, so it changes which branch
	/// SetActiveStoryState takes; every other assigned quest is ignored.
	/// </summary>
	void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_DestroyTimeTravelMachine)
		{
			Actor.ForceInitialize();
		}
	}
	
}
