/*
 * Always active; places Sibold outside the jacuzzi with the letter dialog stored as CurrentDialog,
 * which SBV_Sibold_ChooseLetter starts on click. It is ready once a non-empty forge letter is
 * stored, then moves to the letter-making loader.
 */
using Lornevel.Story;

public class SBV_Sibold_ChooseLetter_Loader : StoryBehaviourLoader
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
			return !string.IsNullOrEmpty(Actor.State.GetString("forgeletter"));
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";
		this.Actor.State.CurrentDialog = DialogNames.VA3_SiboldVoldoendeIjzer;
		this.Actor.State.CurrentBehaviour = nameof(SBV_Sibold_ChooseLetter);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_MakingPincodeLetter_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
