/*
 * Drives Aras at the crash site. Init enables the actor's one-liners if a child ActorOneliners
 * component exists. When the quest with id 391 is assigned, it calls InitiateTeleport with
 * Actor.ForceInitialize as the callback.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Aras_AtCrashSite : StoryBehaviour
{
    protected override void DoInit()
    {
        actorOneliners = gameObject.GetComponentInChildren<ActorOneliners>();

        if (actorOneliners != null)
        {
            actorOneliners.enabled = true;
        }
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, QuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, QuestAssigned);
    }

    void QuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == 391)
            InitiateTeleport(Actor.ForceInitialize);
    }
}
