/// <summary>
/// Places the actor at Schrijfwijze in BoomenieWisdomField with the BA3_Gatekeeper dialog and
/// gatekeeper behaviour. It is always active and ready once the act counter exceeds 3, then names
/// SBB_Schrijfwijze_SecretLornevelTree_Loader and saves the state.
/// </summary>
public class SBB_Schrijfwijze_Gatekeeper_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 3; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "Schrijfwijze";
        Actor.State.CurrentDialog = DialogNames.BA3_Gatekeeper;
        Actor.State.CurrentBehaviour = "SBB_Schrijfwijze_Gatekeeper";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Schrijfwijze_SecretLornevelTree_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
