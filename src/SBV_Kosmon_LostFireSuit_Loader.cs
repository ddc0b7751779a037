/*
 * Loader for Dr Kosmon in his office, active once VA4_GetFireproofSuit is assigned. Clicking plays
 * the ultraviolet-camera mission dialog, which assigns VA4_WinFireTest and forces a loader check.
 * The highlight is applied only until that dialog has finished once. Completing the fireproof suit
 * quest makes the loader ready and hands over to the pigeon loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_Kosmon_LostFireSuit_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_GetFireproofSuit);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
           return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetFireproofSuit);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "DrKosmonFireSuitSpawn";
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;

        if (!ActiveInStory)
            Actor.State.CurrentBehaviour = string.Empty;
        else
        {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            // Checked when state is set, so after the first viewing the actor spawns without
            // highlight but keeps the click dialog.
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_KosmonGeeftMissieUltravioletfototoestel))
            {
                behaviourParameters.HighlightOnStart = true;
                behaviourParameters.DisableHighlightOnDialog = true;
            }
            behaviourParameters.OnClickDialog = DialogNames.VA4_KosmonGeeftMissieUltravioletfototoestel;
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA4_WinFireTest);
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        // Next loader name is stored in the actor state and saved.
        Actor.State.Loader = "SBV_Kosmon_WantsToIntroduceYouToHisPigeon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
