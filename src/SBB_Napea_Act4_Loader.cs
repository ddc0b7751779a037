/// <summary>
/// Places Napea at the Curon intro spawn with the waterfall mission dialog. ActiveInStory and
/// IsReadyForNextBehaviour are exact opposites, and both depend on whether the waterfall quest is
/// assigned.
/// </summary>
public class SBB_Napea_Act4_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return (!GameController.Story.QuestMan.IsAssigned(QuestId.BA4_RepairWaterfall));
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.BA4_RepairWaterfall);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.SpawnPoint = "NapeaIntroSpawn";
        Actor.State.CurrentDialog = DialogNames.BA4_NapeaGeeftMissieWaterval;
        // Once the quest is assigned, Napea gets SBB_Napea_Idle instead of an empty behaviour, and
        // the loader is ready to switch to the elf sisters loader.
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Napea_Act4) : nameof(SBB_Napea_Idle);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Napea_FindBackElfSisters_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
