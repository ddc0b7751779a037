/// <summary>
/// Until the Port Aquas quest is assigned, places Hydira at her idle spawn in Port Aquas with a
/// highlighted dialog that assigns that quest, using the walk-off behaviour. Once assigned, she is
/// moved to her singing spawn on Cosmic Mountain with no behaviour. Either way, this loader waits
/// here until the story reaches act 4 or later.
/// </summary>
public class SBA_Hydira_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Hydira_StartAct4_Loader";

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.AA3_FreePortAquas);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
            Actor.State.SpawnPoint = "HydiraPortAquasIdleSpawn";

            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_HydiraGivesQuestFreePortAquas;
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_FreePortAquas);
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.DisableHighlightOnDialog = true;
            Actor.State.CurrentBehaviour = "SBA_Hydira_StartAct3";
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
            Actor.State.SpawnPoint = "HydiraCosmicMountainSingingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
