/// <summary>
/// Dit loaden de fuelstones die de speler nog niet tijdens de quest gevonden heeft (los van missie drive quest).
/// Ze maken het mogelijk om Naftoflex aan de praat te krijgen (en iets te hebben aan fuelstones) als je fuelstones verzameld hebt
/// </summary>
public class SBV_Naftoflex_UseIconFuelstones_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Must equal the key the behaviour writes; the behaviour spells it out itself.
    /// </summary>
    public const string amountOfFuelStonesState = "amountoffuelstones";

    private int AmountOfNeededFuelstones
    {
        get
        {
            return QuestMan.GetQuest(QuestId.VA1_CollectPetrol).NbConditions;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Uses >= so that stones beyond the needed number still allow the move on.
            return (int) Actor.State.GetNumber(amountOfFuelStonesState) >= AmountOfNeededFuelstones;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        Actor.State.SpawnPoint = "NaftoflexSpawn";

        var defaultCollectFuelstoneParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        defaultCollectFuelstoneParameters.UseIconItem = Lornevel.Story.ActorId.FuelStone;
        // No forced check on each item; only the done dialog triggers one.
        defaultCollectFuelstoneParameters.ForceLoaderOnItem = false;

        Actor.State.CurrentBehaviour = "SBV_Naftoflex_UseIconFuelstones";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Naftoflex_MakingFuel_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    #region Monobehaviour implementation

    private void Awake()
    {
        Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Only the done dialog, played once enough stones have been handed in, triggers the check.
    /// </summary>
    private void OnDialogFinished(Lornevel.Story.DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA5_ArasUseIconFuelstonesDone)
        {
            Actor.ForceLoaderCheck();
        }
    }

    #endregion
}
