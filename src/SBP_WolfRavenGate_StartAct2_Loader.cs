/*
 * Places the Wolf Raven gate at its Jangwa spawn with no behaviour. It advances to the wasilango
 * loader once PA2_OpenGateMetsaShrine is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_WolfRavenGate_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_WolfRavenGate_WaitingForWasilangos_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA2_OpenGateMetsaShrine);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "WolfRavenGateSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty; 
    }

    /// <summary>
    /// Registered in Awake and removed in OnDestroy, so an assignment during play forces a loader
    /// check immediately.
    /// </summary>
    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    /// <summary>
    /// Reacts only to that quest; the readiness check then confirms the assignment through
    /// QuestMan.
    /// </summary>
    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_OpenGateMetsaShrine)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
