/*
 * Places the Kangoeroe actor at its spawn point in Jangwa with no current behaviour during act 3.
 * It reports itself ready for the next loader only when PA3_KeepFireBurning is completed, three
 * further PA3 quests are assigned, all APBs are posted and DesignWasilangoRay is in the backpack.
 * Some of these conditions change through messages, so the component listens for quest assignments
 * and APB board postings and forces a re-evaluation of the actor, which repeats the readiness
 * check right away.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for the Kangoeroe entering Act 3.
/// Ready to enter act 4 after quest PA3_KeepFireBurning has been completed, IdentifyMysteriousObject, ConvinceKosmon and TraceTimeMachine have been assigned, all APBs have been posted on the board and the DesignWasilangoRay is in the backpack.
/// </summary>
public class SBP_Kangoeroe_StartAct3_Loader : StoryBehaviourLoader {
    /// <summary>
    /// The check is public and static so other code can test the same condition; the &amp;&amp;
    /// chain stops at the first false term.
    /// </summary>
    public static bool ReadyToEndAct => GameController.Story.QuestMan.IsCompleted(QuestId.PA3_KeepFireBurning)
                                     && GameController.Story.QuestMan.IsAssigned(QuestId.PA3_IdentifyMysteriousObject)
                                     && GameController.Story.QuestMan.IsAssigned(QuestId.PA3_ConvinceKosmon)
                                     && GameController.Story.QuestMan.IsAssigned(QuestId.PA3_TraceTimeMachine)
                                     && SBP_APBBoardMorten_AcceptAPB.AllAPBsPosted
                                     && GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignWasilangoRay);
    
    public override bool IsReadyForNextBehaviour => ReadyToEndAct;
    
    protected override string NextStoryStateLoader => "SBP_Kangoeroe_RecogniseKronman_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "KangoeroeSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener(SBP_APBBoardMorten_AcceptAPB.APBAppliedMessage, OnAPBBoardApplied);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener(SBP_APBBoardMorten_AcceptAPB.APBAppliedMessage, OnAPBBoardApplied);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Only two of the three required assignments trigger a re-check here;
        // PA3_IdentifyMysteriousObject being assigned does not force an evaluation in this
        // handler.
        if (args.quest.Id == (int)QuestId.PA3_ConvinceKosmon || args.quest.Id == (int)QuestId.PA3_TraceTimeMachine)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
        }
    }

    private void OnAPBBoardApplied()
    {
        Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
    }
}
