/*
 * Places the switch actor in the switch room with no behaviour until the VA5_FixLeverVulcano quest
 * is completed, then hands over to the turn-on loader. Awake and OnDestroy add and remove a
 * quest-completed listener, so a completion during play forces the actor to re-initialize at once.
 * SetNextStoryState swaps the prefab to VolcanoSwitch before the base transition runs.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VolcanoSwitch_Broken_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_VolcanoSwitch_TurnSwitchOn_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.VA5_FixLeverVulcano); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
        Actor.State.SpawnPoint = "VolcanoSwitch";
        // An empty behaviour leaves the switch with nothing to click while it is broken.
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Prefab = "VolcanoSwitch";
        base.SetNextStoryState();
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
        if (args.quest.Id == (int)QuestId.VA5_FixLeverVulcano)
        {
            Actor.ForceInitialize();
        }
    }
}
