/*
 * Places Solange at the jungle tree. Once the rescue-baby-dragon quest is assigned, she has a
 * knows-nothing click dialog, highlighted until it has been heard. She reports ready for the
 * has-baby-dragon loader once Sibold's testimony dialog has finished. For its lifetime it
 * re-checks loaders whenever any dialog ends.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_Solange_StartAct5_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_RescueBabyDragon); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_SolangeHasBabyDragon_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_SiboldTestifies); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SolangeJungleTreeIdleSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_SolangeKnowsNothing;
            // This reads the dialog's finished state, so after it has been heard once, Solange is
            // unhighlighted on later setups.
            parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_SolangeKnowsNothing);
            parameters.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake ()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, CheckLoader);
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, CheckLoader);
    }

    /// <summary>
    /// The dialog id is not checked, so every ended dialog triggers a check. Readiness is therefore
    /// re-evaluated as soon as the testimony ends.
    /// </summary>
    void CheckLoader (DialogMessageArgs args)
    {
        Actor.ForceLoaderCheck();
    }
}
