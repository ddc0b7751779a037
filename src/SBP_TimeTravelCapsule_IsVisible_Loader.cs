/// <summary>
/// Keeps the capsule at TimeTravelCapsuleSpawn, running the clickable IsVisible behaviour until
/// PA3_TraceTimeMachine is completed and SBP_TimeTravelCapsule_WasTraced after that. Readiness is
/// always false.
/// </summary>
public class SBP_TimeTravelCapsule_IsVisible_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.PA3_TraceTimeMachine); }
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "TimeTravelCapsuleSpawn";
		if (ActiveInStory)
		{
			Actor.State.CurrentBehaviour = "SBP_TimeTravelCapsule_IsVisible";
		}
		else
		{
			Actor.State.CurrentBehaviour = "SBP_TimeTravelCapsule_WasTraced";
		}
	}
}
