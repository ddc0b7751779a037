/// <summary>
/// Keeps Korbin at the entrance scene with the dream dialog, and attaches the dream behaviour only
/// until the moonstone quest is complete. After act four, SetNextStoryState switches to the search
/// message loader and saves.
/// </summary>
public class SBB_Korbin_Dream_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones);

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > StoryStates.Act4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_KorbinDroomDeponeren;
        // The dirty spawn is used only after act three while the waterfall repair quest is not
        // complete. For example, act four with the waterfall unfinished gives KorbinDirtySpawn;
        // any other case gives KorbinSpawn.
        Actor.State.SpawnPoint = !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall) && GameController.Story.CurrentAct > StoryStates.Act3
            ? "KorbinDirtySpawn"
            : "KorbinSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Korbin_Dream) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Korbin_SearchMessage_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
