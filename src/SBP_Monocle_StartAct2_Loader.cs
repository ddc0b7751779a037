/// <summary>
/// Keeps Monocle at the love spawn in the Educa scene with no behaviour until the story act is
/// above 2, then hands off to the act 3 loader.
/// </summary>
public class SBP_Monocle_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Monocle_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EducaSceneName;
        Actor.State.SpawnPoint = "MonocleLoveSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
