/*
 * Places Alien Rudy in the Q office with the screaming-for-help behaviour until his appeared flag
 * is set. After that it clears his scene, spawn point and behaviour so he is absent. The loader is
 * ready for the act 3 loader once the story is past act 2, for example at act 3.
 */
using Lornevel.Story;


public class SBP_AlienRudy_ScreamingForHelp_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_AlienRudy_StartAct3_Loader");
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (GameController.Story.CurrentAct > 2);
        }
    }

    protected override bool ActiveInStory {
        get {
            return (!SBP_AlienRudy_ScreamingForHelp.Appeared);
        }
    }

    public override void SetActiveStoryState ()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
            Actor.State.SpawnPoint = "AlienRudySpawn";
            Actor.State.CurrentBehaviour = "SBP_AlienRudy_ScreamingForHelp";
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
