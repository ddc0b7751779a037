/*
 * Loader for Kosmon introducing his pigeon, active while VA4_GetRollerblades is assigned and the
 * pigeon minigame-won dialog has not finished. Clicking plays the pigeon dialog with ForceLoader
 * evaluation, and the highlight is applied only until that dialog has finished once. It becomes
 * ready when VA5_MakeFuel is complete and hands over to the waiting-for-fuel loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_Kosmon_WantsToIntroduceYouToHisPigeon_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Both must hold; after the minigame-won dialog the actor has no behaviour even with
            // the quest still assigned.
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_GetRollerblades) && 
                !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_PostduifMinigameWon);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_MakeFuel);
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

            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_KosmonPostduif))
            {
                behaviourParameters.HighlightOnStart = true;
                behaviourParameters.DisableHighlightOnDialog = true;
            }
            behaviourParameters.OnClickDialog = DialogNames.VA4_KosmonPostduif;
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kosmon_WaitingForFuel_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
