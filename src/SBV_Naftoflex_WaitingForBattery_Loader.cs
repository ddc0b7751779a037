/*
 * Story step that keeps this actor waiting in the rocket interior with no dialog. It becomes ready
 * once VA5_FixInventionAras is completed, and then the charged-battery loader is saved as the next
 * one.
 */
using Lornevel.Story;

public class SBV_Naftoflex_WaitingForBattery_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixInventionAras); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
		Actor.State.SpawnPoint = "NaftoflexSpawn";
		Actor.State.CurrentBehaviour = "SBV_Naftoflex_WaitingForBattery";
		Actor.State.CurrentDialog = string.Empty;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Naftoflex_ChargedBattery_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
