/*
 * Gives the raven in Metsa a highlighted click dialog and the IntroduceEagle behaviour, which
 * loads the origin scene after the dialog. Once that dialog is finished, the loader is ready for
 * the Keep Fire Burning mission loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Raven_IntroduceEagle_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_RavenIntroducesEagle);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Raven_GivesMissionKeepFireBurning_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "RavenSpawn";

        var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.OnClickDialog = DialogNames.PA3_RavenIntroducesEagle;
        p.HighlightOnStart = true;
        Actor.State.CurrentBehaviour = nameof(SBP_Raven_IntroduceEagle);
    }
}
