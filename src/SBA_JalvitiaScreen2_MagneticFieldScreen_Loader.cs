/*
 * Places the second tower screen in the Jalvitia tower scene. While the magnetic-field text
 * message is missing from the backpack, it stores that message's number and triggering dialog for
 * the shared screen behaviour and selects that behaviour. Once the message is in the backpack, the
 * screen has no behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_JalvitiaScreen2_MagneticFieldScreen_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TextMessageMagneticField);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		this.Actor.State.SpawnPoint = "JalvitiaScreen2Spawn";
		if (this.ActiveInStory)
		{
			// Read back by the screen behaviour as an ActorId after truncation to int.
			this.Actor.State.SetNumber(SBA_JalvitiaScreen_Screen.TextMessageProp, 2192.0);
			this.Actor.State.SetString(SBA_JalvitiaScreen_Screen.TriggerDialogProp, DialogNames.AA2_JalvitiaTextMessageMagneticField);
			this.Actor.State.CurrentBehaviour = "SBA_JalvitiaScreen_Screen";
		}
		else
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	private const ActorId textMessage = ActorId.TextMessageMagneticField;
}
