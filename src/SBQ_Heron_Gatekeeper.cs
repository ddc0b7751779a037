/*
 * Adds two duties to the default behaviour. It starts the QA2_Heron timelock when a dialog ends on
 * node 32 or 33. It also forces a loader check whenever a quest in the Gatekeeper loader's act-2
 * list completes, so the loader's readiness is re-evaluated at once.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_Gatekeeper : DefaultStoryBehaviour
{
    private static readonly int TimelockMessageNode1 = 32;
    private static readonly int TimelockMessageNode2 = 33;

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (args.node == TimelockMessageNode1 || args.node == TimelockMessageNode2)
            MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.QA2_Heron);
    }

    /// <summary>
    /// The subscription is tied to enable and disable, so a disabled Heron does not react to quest
    /// completions.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (QuestIsQA2(args.quest))
            Actor.ForceLoaderCheck();
    }

    /// <summary>
    /// Does a linear scan that compares each QuestId, cast to int, with quest.Id.
    /// </summary>
    private bool QuestIsQA2(Quest quest)
    {
        int length = SBQ_Heron_Gatekeeper_Loader.QuestieAct2Quests.Length;
        for (int i = 0; i < length; ++i)
        {
            if ((int)SBQ_Heron_Gatekeeper_Loader.QuestieAct2Quests[i] == quest.Id)
                return true;
        }

        return false;
    }
}
