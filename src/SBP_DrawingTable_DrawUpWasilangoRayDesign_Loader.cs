/*
 * Keeps the table in its scene and gives it the drawing behaviour only while the design is not in
 * the backpack. After the design is picked up, the table has no behaviour until act 4.
 */
using Lornevel.Story;

public class SBP_DrawingTable_DrawUpWasilangoRayDesign_Loader : StoryBehaviourLoader
{
	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 3;
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignWasilangoRay);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_DrawingTable_StartAct4_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
		Actor.State.SpawnPoint = "DrawingTableSpawn";
		if (ActiveInStory)
		{
			Actor.State.CurrentBehaviour = "SBP_DrawingTable_DrawUpWasilangoRayDesign";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
