/*
 * Always active; places Sibold outside the jacuzzi with no dialog and the letter-making behaviour.
 * It waits for the done-forging flag that this behaviour sets, then hands over to the letter-ready
 * loader and saves.
 */
using Lornevel.Story;

public class SBV_Sibold_MakingPincodeLetter_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return Actor.State.GetBool(SBV_Sibold_ChooseLetter.DoneForgingProperty);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";
		this.Actor.State.CurrentBehaviour = nameof(SBV_Sibold_MakingPincodeLetter);
		this.Actor.State.CurrentDialog = string.Empty;
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_PincodeLetterReady_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
