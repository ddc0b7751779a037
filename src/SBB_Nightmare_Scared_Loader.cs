/// <summary>
/// Places the actor at NightmareSpawn in BoomenieNightmaresField with the
/// BA3_NachtmerriesGeeftMissieAppelmelk dialog and SBB_Nightmare_Scared behaviour. It is always
/// active and ready once the act counter exceeds 3, then names SBB_Nightmare_Ton_Loader and saves
/// the state.
/// </summary>
public class SBB_Nightmare_Scared_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 3; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieNightmaresFieldSceneName;
        Actor.State.SpawnPoint = "NightmareSpawn";
        Actor.State.CurrentDialog = DialogNames.BA3_NachtmerriesGeeftMissieAppelmelk;
        Actor.State.CurrentBehaviour = "SBB_Nightmare_Scared";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Nightmare_Ton_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
