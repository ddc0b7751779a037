/*
 * Turns on the actor's oneliners while active. When the crash quest is assigned, it starts a
 * teleport and forces a loader check once the teleport callback runs.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_AudioTapeSara_ToBiblia : StoryBehaviour
{
    protected override void DoInit()
    {
        actorOneliners.enabled = true;
    }
    
    /// <summary>
    /// The listener exists only while the component is enabled, so a disabled behaviour ignores
    /// quest assignments.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
    
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.AA1_CauseCrashSara)
        {
            return;
        }

        // The loader check runs inside the teleport callback, after InitiateTeleport calls it
        // rather than immediately.
        InitiateTeleport(() => Actor.ForceLoaderCheck());
    }
}
