/*
 * Places the fountain in Port Aquas. While AA3_AnalyseSamplePortAquas is active and the backpack
 * lacks the sample, using the test tube swaps it for the sample and forces a loader check.
 * Otherwise the behaviour is cleared. It moves on once AA3_MakeHorriblePotion is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_PortAquasFountain_StartAct3_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_MakeHorriblePotion); } }
	protected override string NextStoryStateLoader { get { return "SBA_PortAquasFountain_AcceptHorriblePotion_Loader"; } }	
	/// <summary>
	/// The backpack check stops the swap from being offered again once the sample is held.
	/// </summary>
	protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsActive (QuestId.AA3_AnalyseSamplePortAquas) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SamplePortAquas); } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "FountainSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.TestTube;
			parameters.ActionsOnItem.AddItemToRemove(ActorId.TestTube);
			parameters.ActionsOnItem.AddItemToGive(ActorId.SamplePortAquas);
			parameters.ForceLoaderOnItem = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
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
		// Any quest assignment, with no id filter, re-initialises the fountain so ActiveInStory is
		// read again.
		Actor.ForceInitialize();
	}
}
