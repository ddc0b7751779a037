/*
 * After Polpo's intro dialog, creates a new tape actor from the AudioTape template, sets its
 * alternate localisation key, and adds it to the backpack in the dialog's save request.
 */
using Lornevel.Story;

public class SBA_Polpo_Intro : DefaultStoryBehaviour
{
	public static readonly string AudioTapeSaraCrash = "AudiotapeSaraTimeThermos";

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
	    ActorManager actorMan = GameController.Story.ActorMan;
	    Actor tapeActorTemplate = actorMan.FindActorByObjectId(ActorId.AudioTape);
	    Actor audiotapeActor = actorMan.CreateNewActor(tapeActorTemplate);
	    audiotapeActor.State.AltLocaKey = AudioTapeSaraCrash;
	    audiotapeActor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
    }
}
