/*
 * While QA2_HelpHeron is completed, gives the Heron the SBQ_Heron_Gatekeeper behaviour with the
 * QA2_HeronGatekeeper dialog. It moves on to SBQ_Heron_GiveMotorPart_Loader once the QA2_Heron
 * timelock has passed and the quests in QuestieAct2Quests are reported completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_Gatekeeper_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Shared with SBQ_Heron_Gatekeeper, which forces a loader check when any of these quests
    /// completes.
    /// </summary>
    public static readonly QuestId[] QuestieAct2Quests = new[] { QuestId.QA2_HelpHeron,
            QuestId.QA2_FindLostAnimals,
            QuestId.QA2_MakePowerFood,
            QuestId.QA2_HelpHop,
            QuestId.QA2_HelpSchubert };

    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHeron);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Both conditions are required. The timelock is started by SBQ_Heron_Gatekeeper when a
            // dialog ends on node 32 or 33.
            return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.QA2_Heron) && GameController.Story.QuestMan.IsCompleted(QuestieAct2Quests);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA2_HeronGatekeeper;
        parameters.HighlightOnStart = true;

        // Set after the parameters so the Heron runs the gatekeeper behaviour with its node and
        // quest handling.
        Actor.State.CurrentBehaviour = "SBQ_Heron_Gatekeeper";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_GiveMotorPart_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
