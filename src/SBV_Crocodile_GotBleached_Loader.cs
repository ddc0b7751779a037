/*
 * Loader for the bleached crocodile, active while exactly one VA4_HelpAlfieWand condition is
 * complete. It is ready once Alfie's dialog about finishing the extinguish mission and starting
 * the colour mission has finished, and the next loader is named by NextStoryStateLoader. From
 * Awake to OnDestroy it listens for the end of that dialog and forces a loader check so the switch
 * happens right away.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBV_Crocodile_GotBleached_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBV_Crocodile_WantsToBecomeGreenAgain_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            // Exactly one, so the crocodile drops out of this state once a second condition
            // completes.
            return GameController.Story.QuestMan.NrCompletedConditions(QuestId.VA4_HelpAlfieWand) == 1;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_AlfieMissieBlussenDoneEnMissieKleur);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnCrocodileAlfieWand";

        if (ActiveInStory)
        {
            // Default behaviour parameters are applied only in the active case; otherwise the
            // actor has no behaviour.
            ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            Actor.State.CurrentBehaviour = "SBV_Crocodile_GotBleached";
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
    #region NextStoryState

    protected void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA4_AlfieMissieBlussenDoneEnMissieKleur)
        {
           Actor.ForceLoaderCheck();
        }
    }

    #endregion NextStoryState
}
