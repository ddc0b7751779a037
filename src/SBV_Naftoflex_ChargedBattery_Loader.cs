/// <summary>
/// Places Naftoflex in the rocket interior with the charged-battery behaviour. It becomes ready
/// once Aras's jerrycan dialog VA5_ArasUseIconBidon has finished, and then moves to the fuelstones
/// loader. Awake subscribes to dialog ends and OnDestroy unsubscribes. When that dialog ends, the
/// handler forces the loader check at once.
/// </summary>
public class SBV_Naftoflex_ChargedBattery_Loader: StoryBehaviourLoader
{

	#region StoryBehaviourLoader implementation

	public override bool IsReadyForNextBehaviour
	{
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_ArasUseIconBidon);
        }
	}

	public override void SetActiveStoryState ()
	{
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
		Actor.State.SpawnPoint = "NaftoflexSpawn";

        Actor.State.CurrentBehaviour = "SBV_Naftoflex_ChargedBattery";
		// Clears any dialog left over from an earlier step.
		Actor.State.CurrentDialog = string.Empty;

    }

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = "SBV_Naftoflex_UseIconFuelstones_Loader";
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
