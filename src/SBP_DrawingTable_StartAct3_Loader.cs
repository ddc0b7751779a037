/*
 * Leaves the table idle in its scene until the PA3_SaraTalksAlienRudyTelepolser dialog is
 * finished, then hands over to the design-drawing loader.
 */
using Lornevel.Story;

public class SBP_DrawingTable_StartAct3_Loader : StoryBehaviourLoader
{
	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_SaraTalksAlienRudyTelepolser);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_DrawingTable_DrawUpWasilangoRayDesign_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
		Actor.State.SpawnPoint = "DrawingTableSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
