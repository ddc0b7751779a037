/*
 * Switches Najade between handing out the sample-analysis quest in Port Aquas and waiting in the
 * chem lab. Until AA3_AnalyseSamplePortAquas is assigned she stands highlighted at Port Aquas, and
 * her dialog assigns that quest under SBA_Najade_GivesQuestAntidotePortAquas. After that she waits
 * in the lab. Collecting the empty sheet forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Najade_GivesQuestAntidotePortAquas_Loader : StoryBehaviourLoader
{
	public override void SetActiveStoryState()
	{
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.AA3_NajadeGivesQuestAntidotePortAquas;
		if (ActiveInStory)
		{
			parameters.HighlightOnStart = true;
			parameters.DisableHighlightOnDialog = true;
			Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
			Actor.State.SpawnPoint = "NajadePortAquasIdle2Spawn";
			parameters.ActionsOnDialog.AddQuestToAssign (QuestId.AA3_AnalyseSamplePortAquas);
			Actor.State.CurrentBehaviour = "SBA_Najade_GivesQuestAntidotePortAquas";
		}
		else
		{
			Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
			Actor.State.SpawnPoint = "NajadeChemlabIdleSpawn";
		}
	}
	protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.AA3_AnalyseSamplePortAquas); } }
	public override bool IsReadyForNextBehaviour	
	{ 
		get 
		{ 
			// Readiness reads the ReceivedFountainSample flag from Kuurkweker's actor state rather
			// than Najade's own, so progress depends on another actor.
			Lornevel.Story.Actor kuurkweker = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Kuurkweker);
			return kuurkweker.State.GetBool ("ReceivedFountainSample");
		} 
	}
	protected override string NextStoryStateLoader	{ get { return "SBA_Najade_NoResult_Loader"; } }
	private void Awake()  
	{
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);         
	}
	private void OnDestroy()  
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}
	private void OnItemCollected(ActorMessageArgs args)
	{
		// Only the EmptySheet actor triggers the re-check; other collected items are ignored.
		if (args.actor.ActorId == Lornevel.Story.ActorId.EmptySheet)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
