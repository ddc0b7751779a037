/// <summary>
/// Keeps Nyala at the airstrip dreamline spawn in Ndoto Koloni with no behaviour until the story
/// act is above 2, then hands off to the act 3 loader.
/// </summary>
public class SBP_Nyala_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Nyala_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "NyalaAirstripDreamlineSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
