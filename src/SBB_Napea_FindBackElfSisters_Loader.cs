/// <summary>
/// Keeps Napea at the Curon intro spawn and gives the reminder dialog and behaviour while the elf
/// sisters quest is below the condition count. After act four, the loader moves to the mission
/// messages loader.
/// </summary>
public class SBB_Napea_FindBackElfSisters_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Active while fewer than 8 conditions of the elf sisters quest are completed. For example, 7
    /// keeps the reminder, while 8 clears both dialog and behaviour.
    /// </summary>
    protected override bool ActiveInStory => GameController.Story.QuestMan.GetQuest(QuestId.BA2_FindBackElfSisters).NbCompletedConditions < 8;

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > StoryStates.Act4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.SpawnPoint = "NapeaIntroSpawn";
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA4_NapeaHerinneringElfjesQuest : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Napea_FindBackElfSisters) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Napea_MissionMessages_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
