/// <summary>
/// Puts the pincode machine at its Q office spawn and gives it the SBV_PinCodeGenerator behaviour
/// only while the own-pincode quest is active, null otherwise; it never reports ready.
/// </summary>
public class SBV_PinCodeGenerator_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsActive(QuestId.VA3_GetOwnPincode);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "PincodeMachineSpawn";

		Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBV_PinCodeGenerator) : null;
	}

	public override void SetNextStoryState()
	{

	}
}
