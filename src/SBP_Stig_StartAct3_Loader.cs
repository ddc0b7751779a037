/*
 * Keeps Stig at his Metsa spawn with no behaviour until the Restore Timeline quest is assigned,
 * then names his artefacts talk loader next.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Stig_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Stig_TalkArtefacts_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "StigSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        // The listener forces a loader evaluation when the Remove Telepolser Alien Rudy quest is
        // assigned, while the ready check itself looks at Restore Timeline; OnDestroy
        // unsubscribes.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA3_RemoveTelepolserAlienRudy)
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
    }
}
