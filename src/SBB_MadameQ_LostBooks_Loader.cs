/// <summary>
/// Places Madame Q in the library at the npc spawn with the feedback dialog. The lost books
/// behaviour is attached only while that quest is assigned but not complete. After act four, the
/// loader moves on to the pie mission loader.
/// </summary>
public class SBB_MadameQ_LostBooks_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return (
                GameController.Story.QuestMan.IsAssigned(QuestId.BA4_BringBackLostBooks)
                && !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_BringBackLostBooks)
            );
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > StoryStates.Act4;

    public override void SetActiveStoryState()
    {
        // OnelinerGroup becomes 1 once the speurneus quest is complete. It is never reset here, so
        // in any other case the stored value stays.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_FindSpeurneusBack))
        {
            Actor.State.OnelinerGroup = 1;
        }
        Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_MQBoekenBibliaFeedback;
        Actor.State.SpawnPoint = "spawn_npc";
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_MadameQ_LostBooks) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_MadameQ_PieMission_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
