/*
 * Keeps the penguin at the ice bank with the no-building-material dialog on click. That dialog
 * assigns the construct-bridge quest and forces a loader check. The highlight shows only until the
 * dialog has finished. The loader is ready once the bridge quest is completed. A quest-completed
 * listener, live between Awake and OnDestroy, forces the check at that moment so the handover to
 * the end-of-act loader does not wait for another trigger.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Penguin_HasNoBuildingMaterial_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Penguin_EndAct4_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA4_ConstructBridge);

    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_PenguinNoBuildingMaterial);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "PenguinIceBankIdleSpawn";

        var behaviourSettings = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        behaviourSettings.OnClickDialog = DialogNames.AA4_PenguinNoBuildingMaterial;
        // True only before the dialog has finished, so the penguin stops drawing attention after
        // the first talk.
        behaviourSettings.HighlightOnStart = ActiveInStory;

        behaviourSettings.DisableHighlightOnDialog = true;
        behaviourSettings.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_ConstructBridge);
        behaviourSettings.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    void Awake()
    {
        // Listens for completion, not assignment, because readiness here depends on the quest
        // being completed.
        Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // If completed quest is AA4_ConstructBridge
        if (args.quest.Id == 368)
            Actor.ForceLoaderCheck();
    }
}
