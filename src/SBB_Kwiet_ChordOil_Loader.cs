/// <summary>
/// Places Kwiet in the tower interior with the oil use-icon dialog, and attaches the chord oil
/// behaviour until that quest is complete. After act four, the next loader is the screw mission
/// loader.
/// </summary>
public class SBB_Kwiet_ChordOil_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return (!GameController.Story.QuestMan.IsCompleted(QuestId.BA4_GetChordOilKwiet));
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > StoryStates.Act4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadTowerInteriorSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_KwietUseIconOlie;
        Actor.State.SpawnPoint = "Kwiet";
        // Once the quest is complete, scene, dialog and spawn are still set, but the behaviour
        // name is empty.
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Kwiet_ChordOil) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Kwiet_MissionScrew_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
