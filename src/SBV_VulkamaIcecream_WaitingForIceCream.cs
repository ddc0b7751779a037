/*
 * After the base item actions, creates a new AudioTape actor from the existing prototype, gives it
 * the ArasCrashBlackBox1 AltLocaKey and adds it to the backpack in the same save request.
 */
using Lornevel.Story;

public class SBV_VulkamaIcecream_WaitingForIceCream : DefaultStoryBehaviour
{
    private static readonly string FirstArasTape = "ArasCrashBlackBox1";

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        base.AfterItemPickedActions(ssr, ipp);
        ActorManager actorMan = GameController.Story.ActorMan;
        Actor prototypeTape = actorMan.FindActorByObjectId(ActorId.AudioTape);
        Actor newTape = actorMan.CreateNewActor(prototypeTape);
        newTape.State.AltLocaKey = FirstArasTape;
        newTape.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
    }
}
