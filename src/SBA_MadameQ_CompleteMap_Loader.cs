/*
 * Sets up Madame Q's complete-map step in the aquatic lab. Until AA1_StopHydira is assigned, she
 * is highlighted and her click dialog hands out the map and StopHydira quests. Afterwards the same
 * dialog stays set, but her behaviour name is cleared. Readiness to move on to the act 2 loader
 * comes only from the story act exceeding 1.
 */
using Lornevel.Story;
public class SBA_MadameQ_CompleteMap_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA1_StopHydira); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get 
        {
            return GameController.Story.CurrentAct > 1; 
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_StartAct2_Loader"; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "MadameQMechaniclabReadingSpawn";
        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA1_MQGivesQuestCompleteMap;

        if (ActiveInStory)
        {
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;

            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_CompleteAstronomicalMap);
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_StopHydira);

            // Assigning StopHydira through this dialog makes ActiveInStory false at the next
            // evaluation.
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
