/*
 * Two loaders place the female and male sheep at their own spawn points in DierieAct5SceneName,
 * both running SBD_QSheep_IntroQSheep with DA5_OntmoetingMrEnMevrNijlschaap. Each loader is always
 * active and becomes ready when DA5_OntmoetingSnorduif is finished; at that point it clears the
 * loader name and saves.
 */
using Lornevel.Story;

public class SBD_QSheepFemale_IntroQSheep_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
        Actor.State.SpawnPoint = "QSheepFemaleSpawn";
        Actor.State.CurrentBehaviour = "SBD_QSheep_IntroQSheep";
        Actor.State.CurrentDialog = DialogNames.DA5_OntmoetingMrEnMevrNijlschaap;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = string.Empty;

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
            // Tied to the pigeon's dialog, the same one on which SBD_QSheep_IntroQSheep clears its
            // own behaviour.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif);
        }
    }
}

public class SBD_QSheepMale_IntroQSheep_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
        Actor.State.SpawnPoint = "QSheepMaleSpawn";
        Actor.State.CurrentBehaviour = "SBD_QSheep_IntroQSheep";
        // Both sheep share one dialog, and each behaviour listens for its end, so finishing it
        // from either actor unhighlights both.
        Actor.State.CurrentDialog = DialogNames.DA5_OntmoetingMrEnMevrNijlschaap;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = string.Empty;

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
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif);
        }
    }
}
