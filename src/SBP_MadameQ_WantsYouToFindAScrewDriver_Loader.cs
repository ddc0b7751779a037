/*
 * Places Madame Q in Jismondi with a highlighted default behaviour whose click dialog assigns the
 * screwdriver quest. The hand-over to the screwdriver-inspection loader needs that quest assigned.
 * The loader evaluation requested after the dialog is what makes the hand-over happen.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_WantsYouToFindAScrewDriver_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader{ get{ return "SBP_MadameQ_WantsToTakeALookAtTheScrewDriver_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{
            // Met once the dialog's action below has assigned the quest.
            return QuestMan.IsAssigned(QuestId.PA4_FindScrewdriverTimeTravelMachine);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "MadameQSpawn";
        
        // No ActiveInStory check here; the behaviour is applied every time this loader runs.
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        parameters.OnClickDialog = DialogNames.PA4_MQGivesQuestFindScrewdriver;
        
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Requests a loader evaluation after the dialog, by which time the quest is assigned.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_FindScrewdriverTimeTravelMachine);
    }
}
