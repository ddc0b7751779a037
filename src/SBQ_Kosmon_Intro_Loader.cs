/*
 * Runs the actor's introduction. While its reminder dialog is unfinished, the actor stands
 * highlighted in the corridor, and that dialog assigns QA1_FixRacket and gives the engine parts
 * list. After the dialog is finished, the actor is parked at a window nav point in the Initia
 * scene with no behaviour. The loader advances to waiting-for-fix once QA1_ResolvePinkFog is
 * completed.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_Kosmon_Intro_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA1_KosmonHerinneringDraakjeEnMotorondelen);
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog);

    public override void SetActiveStoryState()
    {
        // Finishing the reminder dialog flips ActiveInStory. From then on this same loader keeps
        // the actor parked until the pink fog quest completes.
        if(!ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
            Actor.State.SpawnPoint = "WindowNav3";
            Actor.State.CurrentBehaviour = string.Empty;

            return;
        }

        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "KosmonQuestieSpawn";

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.HighlightOnStart = true;
        main.DisableHighlightOnDialog = true;
        main.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        main.OnClickDialog = DialogNames.QA1_KosmonHerinneringDraakjeEnMotorondelen;
        main.ActionsOnDialog.AddQuestToAssign(QuestId.QA1_FixRacket);
        main.ActionsOnDialog.AddItemToGive(ActorId.ListEngineParts, false);
        main.TeleportOnForceLoader = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kosmon_WaitingForFix_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
