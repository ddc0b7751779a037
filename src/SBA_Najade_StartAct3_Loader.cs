/*
 * Keeps Najade idle beside Madame Q in the office with no behaviour. She is ready for the
 * antidote-quest loader once AA3_FreePortAquas is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Najade_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_Najade_GivesQuestAntidotePortAquas_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_FreePortAquas); } }
    public override void SetActiveStoryState()
    {
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "NajadeMadameQIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
    }	
	private void Awake()  
	{
		// Subscribing in Awake and unsubscribing in OnDestroy ties the listener to this
		// component's lifetime.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);        
	}
	private void OnDestroy()  
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);   
	}
	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Only an assigned quest whose Id is 345 re-initialises the actor; other assignments are
		// ignored.
		if (args.quest.Id == 345) 
		{
			Actor.ForceInitialize();
		}
	}
}
