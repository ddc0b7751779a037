/*
 * Puts the forest cow at its beauty road spawn with its dialog. Only while the nightmare horses
 * quest is active does it get the quest icon and the SBB_ForestCow_MilkForNightmares behaviour;
 * otherwise the icon is inactive and the behaviour name is empty. The search-message loader
 * becomes due after act 4, and the state is saved on the switch.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_ForestCow_MilkForNightmares_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.BA3_HelpNightmareHorses);
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 4;
        }
    }
 
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadSceneName;
        Actor.State.SpawnPoint = "ForestCowSpawn1";
        Actor.State.CurrentDialog = DialogNames.BA3_BoskoeienAppelmelk;
        Actor.State.CurrentQuestStatus = ActiveInStory ? QuestNavInfo.QuestIconType.ActiveNoDistance : QuestNavInfo.QuestIconType.Inactive;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_ForestCow_MilkForNightmares" : string.Empty;
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_ForestCow_SearchMessage_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
