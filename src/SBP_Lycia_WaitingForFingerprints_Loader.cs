/*
 * Sets Lycia up at LyciaSpawn to accept the letter with fingerprints, with a click dialog and an
 * item dialog, until her item dialog is finished. After that she has no behaviour.
 * SBP_Lycia_WantsYouToBuildCrosswiseScanner_Loader follows once PA2_AnalyseWasilango is assigned.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_WaitingForFingerprints_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lycia_WantsYouToBuildCrosswiseScanner_Loader"; }
    }

    protected override bool ActiveInStory
    {
        // This becomes false once the item dialog has been finished, so entering this state again
        // no longer offers to take the letter.
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.PA2_AnalyseWasilango); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            p.UseIconItem = ActorId.LetterWithFingerprints;
            p.OnClickDialog = DialogNames.PA2_LyciaOnClickFingerprints;
            p.OnItemDialog = DialogNames.PA2_LyciaUseIconFingerprints;
            p.ForceLoaderOnItem = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    #endregion
}
