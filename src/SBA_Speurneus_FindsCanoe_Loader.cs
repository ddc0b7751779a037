/*
 * Speurneus at the icebear spawn in the ice world. He is highlighted until the canoe dialog has
 * finished, and clicking plays that dialog and evaluates with ForceLoader. He advances once
 * AA4_GetRemoteAndCanoe is completed and switches to the Sp0rn0s prefab on the way.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_FindsCanoe_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_CompletedGetRemoteAndCanoe_Loader);

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA4_GetRemoteAndCanoe);

    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SpeurneusFindsCanoe);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusIcebearIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = ActiveInStory;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.AA4_SpeurneusFindsCanoe;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        // The prefab is written before base.SetNextStoryState, so the next loader starts with the
        // Sp0rn0s prefab.
        Actor.State.Prefab = "Sp0rn0s";
        base.SetNextStoryState();
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    /// <summary>
    /// Reacts to AA4_GetRemoteAndCanoe being assigned, while IsReadyForNextBehaviour waits for that
    /// quest to be completed.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA4_GetRemoteAndCanoe)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
