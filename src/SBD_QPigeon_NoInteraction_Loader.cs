/*
 * Starting loader for the pigeon: it is always active and spawns the actor at FlyingQPigeonSpawn
 * with no dialog. Once DA5_OntmoetingFlapoorzwondje, DA5_OntmoetingKoekoedil and
 * DA5_OntmoetingMrEnMevrNijlschaap are finished, it points the actor at
 * SBD_QPigeon_IntroQPigeon_Loader and saves.
 */
using Lornevel.Story;

public class SBD_QPigeon_NoInteraction_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
        Actor.State.SpawnPoint = "FlyingQPigeonSpawn";
        Actor.State.CurrentBehaviour = "SBD_QPigeon_NoInteraction";
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBD_QPigeon_IntroQPigeon_Loader";

        new StateSaveRequest(Actor.State).Execute();
    }

    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Same three-dialog test as SBD_QPigeon_NoInteraction.OnDialogFinished and the intro
            // loader's ActiveInStory, so the handover and the next step agree.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingFlapoorzwondje) 
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingKoekoedil) 
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingMrEnMevrNijlschaap);
        }
    }
}
