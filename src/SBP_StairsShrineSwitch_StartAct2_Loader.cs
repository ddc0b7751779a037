using Lornevel;
using Lornevel.Story;

/// <summary>
/// Places the stair switch at its Jangwa spawn and runs the StartAct2 switch behaviour only while
/// the stairs are not activated. It hands off to the wait-to-lower loader when the
/// close-time-portal quest is completed. Awake subscribes to quest completion so that completing
/// that quest forces a ForceLoader evaluation, and OnDestroy unsubscribes.
/// </summary>
public class SBP_StairsShrineSwitch_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_StairsShrineSwitch_WaitToLowerStairs_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.PA2_CloseTimePortal); }
    }

    protected override bool ActiveInStory
    {
        // Reads the saved flag that the switch behaviour sets on click, so once clicked the switch
        // gets no behaviour here.
        get { return !SBP_StairsShrineSwitch_StartAct2.StairsAreActivated; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "StairsShrineSwitchSpawn";
        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBP_StairsShrineSwitch_StartAct2";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_CloseTimePortal)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        }
    }
}
