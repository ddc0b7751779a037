/*
 * Final step for this actor outside the jacuzzi. It is always active and never ready, with dialog
 * and behaviour cleared and an empty SetNextStoryState.
 */
using Lornevel.Story;

public class SBV_Sibold_Meditating_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}
	
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";
		Actor.State.CurrentDialog = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
	
	public override void SetNextStoryState()
	{
		
	}
}
