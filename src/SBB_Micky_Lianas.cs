/*
 * Waits for the swingset repair: while enabled, every backpack change checks
 * SBBAct3Swingset.IsSwingsetFixed and forces a loader check once it is true. Clicks only replay
 * the current dialog, without listening for its end.
 */
using Lornevel;

public class SBB_Micky_Lianas : StoryBehaviour {
    public SBB_Micky_Lianas() {
    }

    protected override void DoInit() {
    }

    private void OnEnable() {
        Messenger.AddListener(Messages.BackPackChanged, new Callback(OnBackpackChanged));
    }

    private void OnDisable() {
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(OnBackpackChanged));
    }

    private void OnBackpackChanged() {
        if (!SBBAct3Swingset.IsSwingsetFixed)
            return;
        Actor.ForceLoaderCheck();
    }

    protected override void OnClickInRange() {
        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
    }
}
