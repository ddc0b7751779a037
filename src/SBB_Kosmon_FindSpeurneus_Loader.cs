/// <summary>
/// Puts Kosmon in his office at the cure-sickness spawn with the mission dialog, and attaches the
/// find behaviour until the speurneus quest is complete. After act four, the next state switches to
/// the go-to-Q loader and saves.
/// </summary>
public class SBB_Kosmon_FindSpeurneus_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return (!GameController.Story.QuestMan.IsCompleted(QuestId.BA4_FindSpeurneusBack));
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > StoryStates.Act4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "CureSicknessSpawn";
        Actor.State.CurrentDialog = DialogNames.BA4_KosmonGeeftMissie;
        // Once the quest is complete, the actor keeps its scene, spawn and dialog but gets no
        // behaviour name.
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Kosmon_FindSpeurneus) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Kosmon_GoToQ_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
