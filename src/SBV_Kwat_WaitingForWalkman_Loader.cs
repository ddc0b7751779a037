using Lornevel;
using Lornevel.Story;

public class SBV_Kwat_WaitingForWalkman_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// These keys must match the literals written in
    /// SBV_Kwat_WaitingForWalkman.AfterItemPickedActions.
    /// </summary>
    public static readonly string InspectedFlag = "inspectedwalkman";
    public static readonly string ChargedFlag = "walkmanchargedoninspection";

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    /// <summary>
    /// Both flags must be true; an inspection with an empty walkman sets only the first, so Kwat
    /// keeps waiting.
    /// </summary>
    public override bool IsReadyForNextBehaviour
    {
        get { return Actor.State.GetBool(InspectedFlag) && Actor.State.GetBool(ChargedFlag); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTower;
        Actor.State.SpawnPoint = "KwatSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // After a failed inspection, clicking replays the not-charged line; otherwise it gives the
        // mission dialog.
        parameters.OnClickDialog = Actor.State.GetBool(InspectedFlag) ? DialogNames.VA3_KwatUseIconNietOpgeladen : DialogNames.VA3_KwatGeeftMissieWalkman;
        parameters.UseIconItem = ActorId.Walkman;
        // The item pick does not force the loader here; the behaviour forces it itself after the
        // charged dialog ends.
        parameters.ForceLoaderOnItem = false;
        Actor.State.CurrentBehaviour = typeof(SBV_Kwat_WaitingForWalkman).Name;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kwat_WaitingForListen_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
