/*
 * Always active; places Sibold outside the jacuzzi with a highlighted dialog and the letter-ready
 * behaviour. It becomes ready once the backpack holds a pincode letter actor, which
 * SBV_Sibold_PincodeLetterReady adds at the dialog's end node, then moves to the reforge loader
 * and saves.
 */
using Lornevel.Story;

public class SBV_Sibold_PincodeLetterReady_Loader : StoryBehaviourLoader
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
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PincodeLetter);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.VA3_SiboldGeeftMissieOvenwanten;

		this.Actor.State.CurrentBehaviour = nameof(SBV_Sibold_PincodeLetterReady);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_ReforgeLetter_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
