/*
 * Keeps Speurneus at SpeurneusSpawn on PlanetapieJismondi with no behaviour, moving on to the
 * destroy-the-time-machine loader once PA4_DismantleTimeThiefTwo is completed. Between Awake and
 * OnDestroy it listens for quest completions, and when PA4_TakeOffTimeThermos completes it forces
 * the actor's loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Speurneus_WantsToHelpYouWithTimeThiefs_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Speurneus_WantsYouToDestroyTheTimeMachine_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "SpeurneusSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
	
	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_TakeOffTimeThermos)
		{
			Actor.ForceLoaderCheck();
		}
	}

}
