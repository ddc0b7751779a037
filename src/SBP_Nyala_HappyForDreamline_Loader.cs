/*
 * Keeps the actor at the airstrip spawn in Ndoto Koloni for good, since it never reports ready.
 * Until the PA5_NyalaHappy dialog is finished, clicking the actor opens that dialog. After that,
 * the behaviour is cleared and oneliner group 1 is used.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Nyala_HappyForDreamline_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_NyalaHappy);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "NyalaAirstripDreamlineSpawn";

        if (ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            // Always true inside this branch, because the branch only runs while this same dialog
            // is unfinished.
            parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_NyalaHappy);
            parameters.OnClickDialog = DialogNames.PA5_NyalaHappy;
            parameters.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.OnelinerGroup = 1;
        }
    }
}
