/// <summary>
/// Keeps Spybond at SpybondSpawn in the Origin scene running SBP_Spybond_WaitingForKeyOriginGate
/// until PA1_FindSpybond is completed, which that behaviour does on receiving the real key.
/// Afterwards he has no behaviour until the act passes 4.
/// </summary>
public class SBP_Spybond_WaitingForKeyOriginGate_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Spybond_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct > 4; }
	}

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.PA1_FindSpybond); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondiOrigin;
		Actor.State.SpawnPoint = "SpybondSpawn";
		if (ActiveInStory)
		{
			Actor.State.CurrentBehaviour = "SBP_Spybond_WaitingForKeyOriginGate";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
