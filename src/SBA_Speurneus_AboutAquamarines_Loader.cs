/// <summary>
/// Moves Speurneus to the Etcetera scene with an empty spawn point and no behaviour, until act 4
/// makes SBA_Speurneus_StartAct4_Loader ready.
/// </summary>
public class SBA_Speurneus_AboutAquamarines_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Speurneus_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
