/// <summary>
/// Always places the nightmare in the nightmares field with its dialog and behaviour.
/// IsReadyForNextBehaviour is always false and SetNextStoryState does nothing, so this loader is
/// never ready to move on.
/// </summary>
public class SBB_Nightmare_Ton_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieNightmaresFieldSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_NachtmerriesTon;
        Actor.State.SpawnPoint = "NightmareSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Nightmare_Ton) : string.Empty;
    }

    public override void SetNextStoryState()
    { }
}
