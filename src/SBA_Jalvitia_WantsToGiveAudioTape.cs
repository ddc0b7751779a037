/*
 * After Jalvitia's dialog, creates a new actor from the audio tape actor and sets the copy's
 * alternate localization key. The copy is added to the backpack through the dialog's state save
 * request.
 */
using Lornevel.Story;

public class SBA_Jalvitia_WantsToGiveAudioTape : DefaultStoryBehaviour
{
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		ActorManager actorMan = GameController.Story.ActorMan;
		Actor original = actorMan.FindActorByObjectId(ActorId.AudioTape);
		// Only the created actor gets the alternate key and goes into the backpack; the found
		// audio tape actor is just its source.
		Actor actor = actorMan.CreateNewActor(original);
		actor.State.AltLocaKey = SBA_Jalvitia_WantsToGiveAudioTape.AudioTapeSaraCrash;
		actor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
	}

	public static readonly string AudioTapeSaraCrash = "AudioTapeSaraCrash";
}
