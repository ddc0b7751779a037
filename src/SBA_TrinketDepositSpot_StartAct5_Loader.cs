/*
 * Keeps the deposit spot in AquarieAbyss with no behaviour until quest AA5_FindPolpo is assigned,
 * and then reports ready so SBA_TrinketDepositSpot_CanDeposit_Loader can follow. The assignment
 * happens at runtime, so from Awake to OnDestroy the component listens for QuestAssigned and asks
 * the actor to recheck its loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_TrinketDepositSpot_StartAct5_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { 
        get { return "SBA_TrinketDepositSpot_CanDeposit_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { 
        get { return QuestMan.IsAssigned (QuestId.AA5_FindPolpo); }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "TrinketDepositSpot";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake () {
        Messenger.AddListener<QuestMessageArgs> (Messages.QuestAssigned, CheckLoader);
    }

    void OnDestroy () {
        Messenger.RemoveListener<QuestMessageArgs> (Messages.QuestAssigned, CheckLoader);
    }

    /// <summary>
    /// This runs for any quest being assigned; the readiness check is what filters for
    /// AA5_FindPolpo.
    /// </summary>
    void CheckLoader (QuestMessageArgs args) {
        Actor.ForceLoaderCheck ();
    }
}
