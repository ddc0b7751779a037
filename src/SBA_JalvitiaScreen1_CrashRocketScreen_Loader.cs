/*
 * Places the first tower screen in the Jalvitia tower scene. Until the crash-rocket text message
 * is in the backpack, it hands the screen to the shared screen behaviour and stores that message's
 * number and triggering dialog in actor state. Once the message is in the backpack, the behaviour
 * is cleared.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_JalvitiaScreen1_CrashRocketScreen_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Always false and no next loader is named, so this loader never hands over.
	/// </summary>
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
			return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TextMessageCrashRocket);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		this.Actor.State.SpawnPoint = "JalvitiaScreen1Spawn";
		if (this.ActiveInStory)
		{
			// Stored as a double; the screen behaviour casts it back through int to the ActorId it
			// adds to the backpack.
			this.Actor.State.SetNumber(SBA_JalvitiaScreen_Screen.TextMessageProp, 2191.0);
			this.Actor.State.SetString(SBA_JalvitiaScreen_Screen.TriggerDialogProp, DialogNames.AA2_JalvitiaTextMessageCrashRocket);
			this.Actor.State.CurrentBehaviour = "SBA_JalvitiaScreen_Screen";
		}
		else
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	private const ActorId textMessage = ActorId.TextMessageCrashRocket;
}
