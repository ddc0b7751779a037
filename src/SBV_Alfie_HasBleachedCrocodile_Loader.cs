/*
 * Places Alfie at the swamp, highlighted until VA4_AlfieMissieBlussenDoneEnMissieKleur has
 * finished, and runs SBV_Alfie_HasBleachedCrocodile. Once two or more VA4_HelpAlfieWand conditions
 * are complete, the actor moves to SBV_Alfie_HasSuccesWithWand_Loader and its state is saved.
 * Awake also subscribes to quest updates, so each change to that quest forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Alfie_HasBleachedCrocodile_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_AlfieMissieBlussenDoneEnMissieKleur); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Counts completed conditions instead of naming one. With one complete, which is the
        // SBV_Alfie_HasSetAHouseOnFire_Loader threshold, this stays false; with two it becomes
        // true.
        get { return GameController.Story.QuestMan.NrCompletedConditions(QuestId.VA4_HelpAlfieWand) >= 2; }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnAlfieWand";

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.OnClickDialog = DialogNames.VA4_AlfieMissieBlussenDoneEnMissieKleur;
        param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // ActiveInStory turns false once the dialog has finished, so later loads no longer
        // highlight Alfie.
        param.HighlightOnStart = ActiveInStory;
        param.DisableHighlightOnDialog = true;

        Actor.State.CurrentBehaviour = "SBV_Alfie_HasBleachedCrocodile";

    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfie_HasSuccesWithWand_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion

    #region Protected methods

    
    protected void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.VA4_HelpAlfieWand)
        {
            Actor.ForceLoaderCheck();
        }
    }
    #endregion
}
