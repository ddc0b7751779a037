/*
 * Shows Q-Dog petrified in Port Aquas, with the petrified prefab and SBA_Petrified behaviour,
 * until AA3_FreePortAquas is completed, which readies the freed loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_QDog_StartAct3_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted (QuestId.AA3_FreePortAquas); } }
	protected override string NextStoryStateLoader { get { return "SBA_QDog_Freed_Loader"; } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "QDogPetrifiedPortAquasSpawn";
		Actor.State.CurrentBehaviour = "SBA_Petrified";
		Actor.State.Prefab = "QDogPetrified";
	}
	private void Awake()  
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);        
	}
	private void OnDestroy()  
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);   
	}
	private void OnQuestComplete(QuestMessageArgs args)
	{
		// Only completion of quest Id 345 re-initialises the actor; other completions are ignored.
		if (args.quest.Id == 345) 
		{
			Actor.ForceInitialize();
		}
	}
}
