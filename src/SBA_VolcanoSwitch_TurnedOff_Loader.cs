/*
 * Places the switch in the switch room with no behaviour until VA5_TakePictureDam is completed,
 * then hands over to the broken-switch loader. A quest-completed listener, added in Awake and
 * removed in OnDestroy, forces re-initialization as soon as that quest completes.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VolcanoSwitch_TurnedOff_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_VolcanoSwitch_Broken_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.VA5_TakePictureDam); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
        Actor.State.SpawnPoint = "VolcanoSwitch";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState()
    {
        // The broken prefab is set before the base transition, so the next state loads with it.
        Actor.State.Prefab = "VolcanoSwitchBroken";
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

    /// <summary>
    /// Quest-completed messages arrive for every quest, so only VA5_TakePictureDam reacts here.
    /// </summary>
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.VA5_TakePictureDam)
        {
            Actor.ForceInitialize();
        }
    }
}
