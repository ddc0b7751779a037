/*
 * After the dialog, this creates a new actor from the AudioTape model and gives it the second
 * tape's localization key. It then adds the actor to the backpack within the dialog's save
 * request.
 */
using Lornevel.Story;

public class SBV_VulkamaCocktail_VulcanoFixed : DefaultStoryBehaviour
{
	private static readonly string SecondArasTape = "ArasCrashBlackBox2";

	protected override void AfterDialogActions(DialogMessageArgs args)
    {
        var actorMan = GameController.Story.ActorMan;
        var actorModel = actorMan.FindActorByObjectId(ActorId.AudioTape);
        var newActor = actorMan.CreateNewActor(actorModel);
        newActor.State.AltLocaKey = SecondArasTape;
        newActor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
	}
}
