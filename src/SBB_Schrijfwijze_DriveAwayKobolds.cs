/*
 * Runs Schrijfwijze's kobold errand. A click plays the mission dialog, or the reward dialog if the
 * current scene state records a won minigame. Only the reward dialog is listened for. Its end adds
 * two ReasonLeaves actors, completes the DroveAwayKobold condition and forces a loader check after
 * the save request calls back.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Schrijfwijze_DriveAwayKobolds : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        // The flag is read at each click, so winning the minigame switches the next click to the
        // reward dialog.
        bool wonMinigame = GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("wonminigame");
        if (wonMinigame)
        {
            // The listener is attached only when the reward dialog is about to start.
            Messenger.AddListener(Messages.DialogEnded, OndialogFinished);
        }
        GameController.Story.DialogMan.StartDialog(wonMinigame ? DialogNames.BA5_SchrijfwijzeUseIconRedebladeren : Actor.CurrentDialog);
    }

    void OndialogFinished(DialogMessageArgs args)
    {
        // The listener is attached only for the reward dialog; other dialogs are ignored.
        if (args.dialog != DialogNames.BA5_SchrijfwijzeUseIconRedebladeren)
        {
            return;
        }

        Messenger.RemoveListener(Messages.DialogEnded, OndialogFinished);
        // The highlight is removed only after the reward dialog, not after the mission dialog.
        Actor.Highlighted = false;

        // Add 2 items "de redenen waarom deze kwiet niet wegging" aan player.
        ActorManager actorMgr = GameController.Story.ActorMan;
        // The found actor serves only as a template, and each CreateNewActor call adds a separate
        // copy.
        Actor actor = actorMgr.FindActorByObjectId(ActorId.ReasonLeaves);
        actorMgr.CreateNewActor(actor).AddToBackPack(args.ssr);
        actorMgr.CreateNewActor(actor).AddToBackPack(args.ssr);

        GameController.Story.QuestMan.CompleteCondition(QuestId.BA5_DriveAwayKobolds, QuestConditions.BA5_DriveAwayKobolds.DroveAwayKobold, args.ssr);

        args.ssr.AddCallback(result =>
        {
            Actor.ForceLoaderCheck();
        });
    }
}
