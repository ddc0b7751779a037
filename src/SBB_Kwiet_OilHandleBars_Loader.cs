/// <summary>
/// Always active. It places Kwiet in the tower interior with the handlebar mission dialog and
/// SBB_Kwiet_OilHandleBars, then hands over to the chord oil loader.
/// </summary>
public class SBB_Kwiet_OilHandleBars_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Ready as soon as the chord oil quest is assigned, which SBB_Kwiet_OilHandleBars does
            // when the oil is used on Kwiet.
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA4_GetChordOilKwiet);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadTowerInteriorSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_KwietGeeftMissieHendels;
        Actor.State.SpawnPoint = "Kwiet";
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Kwiet_OilHandleBars) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Kwiet_ChordOil_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
