/// <summary>
/// Places the inert Wolf Raven rock in Jangwa. It advances to the active loader once dialog
/// PA2_LyciaUseIconFingerprints has finished, the same dialog SBP_Zola_StoneMoves_Loader waits for.
/// No listener forces the check here.
/// </summary>
public class SBP_SymbolRockWolfRaven_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_SymbolRockWolfRaven_Active_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SymbolRockWolfRavenSpawn";
        Actor.State.CurrentBehaviour = "SBP_SymbolRockWolfRaven_StartAct2";
    }
}
