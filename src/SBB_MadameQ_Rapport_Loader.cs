/*
 * Places Madame Q for her report: in Curon with the SBB_MadameQ_Rapport behaviour up to act 5, and
 * back in her office with no behaviour after that.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_MadameQ_Rapport_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // For example, act 5 gives true and act 6 gives false.
            return GameController.Story.CurrentAct <= 5;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // It never reports ready, and SetNextStoryState is empty, so no next loader is set.
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.BoomenieCuronSceneName : GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = ActiveInStory ? "MadameQSpawn" : "QWorkSpawn";
        // The dialog is assigned in both cases, but after act 5 no behaviour is attached to play
        // it.
        Actor.State.CurrentDialog = DialogNames.BA5_MQUseIconRapport2;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_MadameQ_Rapport" : string.Empty;
        Actor.State.CurrentQuestStatus = ActiveInStory ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.Inactive;
    }

    public override void SetNextStoryState()
    {
    }
}
