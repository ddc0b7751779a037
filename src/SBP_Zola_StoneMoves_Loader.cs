/// <summary>
/// Keeps Zola at the moving-stone spawn with no behaviour until dialog PA2_LyciaUseIconFingerprints
/// finishes. Then she advances to the shrine loader; no listener forces that check here.
/// </summary>
public class SBP_Zola_StoneMoves_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Zola_AtMetsaShrine_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints); }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        this.Actor.State.SpawnPoint = "ZolaMovingStoneSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty;
    }
}
