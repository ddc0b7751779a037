/*
 * Keeps the TV in the Kosmon office. It gives the TV the pin code behaviour only after the PIN
 * request dialog is finished and while the tablet is not in the backpack. IsReadyForNextBehaviour
 * always returns false, so this loader never reports ready.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_TvPinCode_StartAct1_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory {
        get {
            return (
                GameController.Story.DialogMan.IsDialogFinished (DialogNames.PA1_ArasAsksForPINCode)
                && !GameController.Story.BackPack.ContainsActorByObjectId (ActorId.PinCodeTablet)
            );
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return false;
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "PinCodeSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBP_TvPinCode_StartAct1" : string.Empty;
    }

    void Awake ()
    {
        Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Every dialog end triggers a loader check, because ActiveInStory depends on a dialog being
    /// finished.
    /// </summary>
    void OnDialogFinished (DialogMessageArgs args)
    {
        Actor.ForceLoaderCheck ();
    }
}
