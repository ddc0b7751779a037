/*
 * Shows a villager as its petrified prefab variant with SBA_Petrified behaviour until
 * AA3_FreePortAquas is completed. After that it shows the default prefab with no behaviour. It
 * never advances.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_PetrifiedVillager_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }
	public override void SetActiveStoryState()
	{
		string prefab = Actor.State.GetString ("defaultprefab"); //the _default_ prefab
		bool petrified = !QuestMan.IsCompleted (QuestId.AA3_FreePortAquas);
		if (petrified) 
		{
			// A stored default prefab of "Villager" becomes "VillagerPetrified".
			prefab = string.Format ("{0}Petrified", prefab);
			Actor.State.CurrentBehaviour = "SBA_Petrified";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
		Actor.State.Prefab = prefab;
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
		// Only completion of quest Id 345 rebuilds the actor, so the prefab is chosen again.
		if (args.quest.Id == 345) 
		{
			Actor.ForceInitialize();
		}
	}
}
