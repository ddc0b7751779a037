/*
 * Offers the letter dialog again with the choose-letter behaviour. A new choice stores a forge
 * letter, which makes PlayerAskedToReforge true and the loader ready. SetNextStoryState then sends
 * Sibold back to letter making, or, when the loader is ready only because the own-pincode quest is
 * completed, on to the fill-jacuzzi mission.
 */
using Lornevel.Story;

public class SBV_Sibold_ReforgeLetter_Loader : StoryBehaviourLoader
{
	bool PlayerAskedToReforge
	{
		get
		{
			return !string.IsNullOrEmpty(Actor.State.GetString(SBV_Sibold_ChooseLetter.LetterToForgeProperty));
		}
	}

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
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetOwnPincode) || PlayerAskedToReforge;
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
		this.Actor.State.Loader = PlayerAskedToReforge ? 
			nameof(SBV_Sibold_MakingPincodeLetter_Loader) : 
			nameof(SBV_Sibold_GiveMissionFillJacuzzi_Loader);

		StateSaveRequest.SaveState(this.Actor.State);
	}
}
