/// <summary>
/// Keeps Speurneus in the Etcetera scene with no spawn point or behaviour. From act 5 on, it
/// advances to the StartAct5 loader and sets the Sp0rn0sDiving prefab before the base step.
/// </summary>
public class SBA_Speurneus_AtEtceteraBusyWithMathFormula_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_StartAct5_Loader);

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Prefab = "Sp0rn0sDiving";
        base.SetNextStoryState();
    }
}
