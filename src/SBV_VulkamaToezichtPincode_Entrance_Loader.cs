/*
 * Places this actor at its volcano spawn and never advances. After act 4, and until the pin-code
 * TV's openedswitchroom flag is set, clicking the highlighted actor plays the pin-code dialog.
 */
using Lornevel.Story;
using UnityEngine;

public class SBV_VulkamaToezichtPincode_Entrance_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		// For example, in act 5 with the TV flag still false, the step is active. Once the TV
		// behaviour saves the flag as true, later loads clear the behaviour and dialog.
		get { return GameController.Story.CurrentAct > 4 && !GameController.Story.ActorMan.FindActorByObjectId(ActorId.TvPinCode).State.GetBool("openedswitchroom"); }
	}
	
	public override bool IsReadyForNextBehaviour
	{
		//this is the end of the behaviour, don't continue to the next story
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieVolcano;
		Actor.State.SpawnPoint = "VulkamaToezichtPincodeSpawn";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.CurrentDialog = string.Empty;
			return;
		}

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA5_VulkamaToezichtPincode;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		
		Actor.State.CurrentBehaviour = "SBV_VulkamaToezichtPincode_Entrance";
	}
	
	public override void SetNextStoryState()
	{
		//leave blank
	}
}
