/*
 * Places the pin-code TV in the volcano scene at a spawn point that depends on VA5_TurnOnVulcano.
 * It gets the access behaviour only after the VA5_VulkamaToezichtPincode dialog has finished, and
 * the step never advances.
 */
using Lornevel.Story;
using UnityEngine;

public class SBV_TvPinCode_AccessToSwitchRoom_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_VulkamaToezichtPincode); }
	}
	
	public override bool IsReadyForNextBehaviour
	{
		//this is the end of the behaviour, don't continue to the next story
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieVolcano;
		if (QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano))
		{
			Actor.State.SpawnPoint = "TvPincodeVulkaan";
		}
		else
		{
			Actor.State.SpawnPoint = "TvPincodeVulkuit";
		}


		Actor.State.CurrentDialog = string.Empty;

		// The spawn point and dialog are set before this check, so an inactive TV still appears at
		// the correct spawn.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		Actor.State.CurrentBehaviour = "SBV_TvPinCode_AccessToSwitchRoom";
	}
	
	public override void SetNextStoryState()
	{
		//leave blank
	}
}
