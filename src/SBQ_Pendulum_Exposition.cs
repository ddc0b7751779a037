/*
 * Default behaviour for the pendulum after the clock has been set. On init, if the help-knight
 * quest is not completed, it completes the set-clock condition, saves, and starts the exposition
 * dialog. While the behaviour is enabled, the end of any dialog, and also the base class's dialog
 * actions, give the air filter engine part when the verifier reports it is still owed.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Pendulum_Exposition : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.QA4_HelpKnight))
        {
            // A dedicated save request is executed before the dialog starts, so the condition is
            // stored first.
            var ssr = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(QuestId.QA4_HelpKnight, QuestConditions.QA4_HelpKnight.SetClock, ssr);
            ssr.Execute();
            GameController.Story.StartDialog(DialogNames.QA4_RidderPendulumPlanetapie);
        }
    }
    
    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // This runs for every dialog that ends, not only this actor's; the verifier decides
        // whether the part is still owed.
        GiveEnginePartIfNeeded(args.ssr);
    }

    private void GiveEnginePartIfNeeded(StateSaveRequest ssr)
    {
        if (!SBQ_EnignePartVerifier.StillNeedToGivePart(ActorId.Airfilter)) return;
        
        var filter = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Airfilter);
        filter.AddToBackPack(ssr);
    }

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        GiveEnginePartIfNeeded(args.ssr);
    }
}
