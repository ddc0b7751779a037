/*
 * Keeps Lycia switched off after the default init, and reinitialises the actor once an item is
 * used on her.
 */
using Lornevel.Story;

public class SBP_Lycia_WaitingForDreamOne : DefaultStoryBehaviour {

    protected override void DoInit() {
        base.DoInit();
        GetComponent<LyciaBehaviour>().TurnOff();
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp) {
        Actor.ForceInitialize();
    }

}
