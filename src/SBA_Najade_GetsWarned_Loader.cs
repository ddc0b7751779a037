/*
 * Places Najade in the aquatic lab. While the warning quest is assigned, she can be clicked to
 * play the warning dialog, and that dialog ticks the quest's Warned condition. Awake subscribes to
 * quest assignments, so assigning that quest calls Actor.ForceLoaderCheck straight away, and
 * OnDestroy removes the same handler. Readiness for the next loader follows the quest's
 * completion.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBA_Najade_GetsWarned_Loader : StoryBehaviourLoader
{

    protected override string NextStoryStateLoader { get { return "SBA_Najade_TalkingToHydira_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA2_WarnNajade);
        }
    }

    protected override bool ActiveInStory { get { return QuestMan.IsAssigned(QuestId.AA2_WarnNajade); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeMechaniclabIdleSpawn";
        // When the quest is not assigned, the behaviour is cleared, so Najade just stands at the
        // spawn point set above.
        if (ActiveInStory)
        {
            var behavParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behavParams.OnClickDialog = DialogNames.AA2_NajadeWarning;
            behavParams.HighlightOnStart = true;
            behavParams.DisableHighlightOnDialog = true;
            behavParams.TeleportOnForceLoader = true;
            behavParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            // Ticking this condition is the step that can complete the quest checked by
            // IsReadyForNextBehaviour.
            behavParams.ActionsOnDialog.SetConditionsToComplete(QuestId.AA2_WarnNajade, QuestConditions.AA2_WarnNajade.Warned);
        }
        else
        { Actor.State.CurrentBehaviour = string.Empty; }
    }



    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // The message carries the quest id as an int, so the enum is cast for the comparison; all
        // other quests are ignored.
        if (args.quest.Id == (int)QuestId.AA2_WarnNajade)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
