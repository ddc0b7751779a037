/*
 * Loader for the pigeon's intro. It places the actor at QPigeonSingingSpawn in DierieAct5SceneName
 * with DA5_OntmoetingSnorduif, and becomes active once the three other DA5 meeting dialogs are
 * finished. After DA5_DealSpeurneus_SubmissieWaterballonnen it hands over to
 * SBD_QPigeon_FlyingAndSinging_Loader.
 */
using Lornevel.Story;

public class SBD_QPigeon_IntroQPigeon_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
        Actor.State.SpawnPoint = "QPigeonSingingSpawn";
        Actor.State.CurrentBehaviour = "SBD_QPigeon_IntroQPigeon";
        Actor.State.CurrentDialog = DialogNames.DA5_OntmoetingSnorduif;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBD_QPigeon_FlyingAndSinging_Loader";

        // The chosen next loader is written out at once through the state save request.
        new StateSaveRequest(Actor.State).Execute();
    }

    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingFlapoorzwondje) 
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingKoekoedil) 
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingMrEnMevrNijlschaap);
        }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen); } }
}
