/*
 * Places Oculientje in the Educa scene. In the window where VA2_HelpMelvin is assigned,
 * VA2_MakeAppleSauce is not, and dialog VA2_OculientjeMinitelepolser is unfinished, Oculientje is
 * highlighted and opens that dialog on click. Readiness depends only on the story being past act
 * 2, and SetNextStoryState records SBV_Oculientje_GiveMissionGetNumber_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Oculientje_MiniTelepolser_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return
                GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpMelvin) &&
                !GameController.Story.QuestMan.IsAssigned(QuestId.VA2_MakeAppleSauce) &&
                !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_OculientjeMinitelepolser);
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 2;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EducaSceneName;
        Actor.State.SpawnPoint = "EducaOculientjeSpawn";

        // Outside that window the behaviour name and the current dialog are both emptied, while
        // the scene and spawn point set above still hold.
        if(!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();    
        param.HighlightOnStart = true;
        param.DisableHighlightOnDialog = true;
        param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        param.OnClickDialog = DialogNames.VA2_OculientjeMinitelepolser;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Oculientje_GiveMissionGetNumber_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
