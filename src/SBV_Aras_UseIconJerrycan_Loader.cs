/// <summary>
/// Puts Aras in the rocket interior, waiting for the jerrycan. Clicking plays one dialog, and using
/// the jerrycan plays VA5_ArasUseIconBidon and removes the jerrycan from the backpack. Awake
/// subscribes to dialog-end messages and OnDestroy unsubscribes. When that dialog ends, the handler
/// forces a loader check. IsReadyForNextBehaviour is then true, and the actor moves to the
/// waiting-for-fuel-stones loader.
/// </summary>
public class SBV_Aras_UseIconJerrycan_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    protected override bool ActiveInStory
    {
        get
        {
            // No story condition gates this step; it stays active until the dialog check moves it
            // on.
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_ArasUseIconBidon);
        }
    }

    public override void SetActiveStoryState()
	{
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        Actor.State.SpawnPoint = "ArasSpawn";

        var behaviourParam = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParam.OnClickDialog = DialogNames.VA5_ArasUseIconBrandstofstenenEnMissieBidon;
        behaviourParam.OnItemDialog = DialogNames.VA5_ArasUseIconBidon;
        behaviourParam.UseIconItem = Lornevel.Story.ActorId.Jerrycan;
        behaviourParam.HighlightOnStart = false;
        // A dialog started by this behaviour asks for a loader check when it ends.
        behaviourParam.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
        // The jerrycan is listed for removal when the item is used on Aras.
        behaviourParam.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.Jerrycan);
    }

	public override void SetNextStoryState()
	{
        Actor.State.Loader = "SBV_Aras_WaitingForFuelStones_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    #endregion

    #region Monobehaviour implementation

    private void Awake()
    {
        Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(Lornevel.Story.DialogMessageArgs args)
    {
        // Only the jerrycan dialog forces the check; other dialog ends are ignored.
        if (args.dialog == DialogNames.VA5_ArasUseIconBidon) {
            Actor.ForceLoaderCheck();
        }
    }

    #endregion
}
