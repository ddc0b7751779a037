/// <summary>
/// Places Calypso Jack at the Port Aquas idle spawn with the bartender behaviour and a thank-you
/// dialog on click, then hands over to the act 4 loader once the current act is 4 or more.
/// </summary>
public class SBA_CalypsoJack_SaysThanks_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_CalypsoJack_StartAct4_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "CalypsoJackPortAquasIdleSpawn";
        var dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        dsbp.OnClickDialog = DialogNames.AA3_JackSaysThankYou;
        Actor.State.CurrentBehaviour = "SBA_CalypsoJack_PortAquasBartender";
    }

}
