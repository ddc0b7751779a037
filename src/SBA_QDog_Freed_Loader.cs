/*
 * Shows the freed Q-Dog idle in Port Aquas with no behaviour. It moves to the cleanliness loader
 * once AA3_DrawUpActionPlanCalypsoBar is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_QDog_Freed_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_QDog_WantsCleanliness_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.AA3_DrawUpActionPlanCalypsoBar); } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.Prefab = "Q-Dog";
	}
	private void Awake()  
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);        
	}
	private void OnDestroy()  
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);   
	}
	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Every quest assignment, of any id, triggers a loader check, so the readiness test runs
		// as soon as the action-plan quest is assigned.
		Actor.ForceLoaderCheck();
	}
}
