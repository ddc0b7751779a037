/*
 * Places the actor at the entrance-origin spawn in Jismondi with no behaviour. It names
 * SBP_Speurneus_InvitesYouToCyrimexschool_Loader as next once PA2_CloseTimePortal is completed.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Speurneus_AtEntranceOrigin_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA2_CloseTimePortal); } }

    protected override string NextStoryStateLoader { get { return "SBP_Speurneus_InvitesYouToCyrimexschool_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "SpeurneusEntranceOriginSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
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
        // Only the quest that gates IsReadyForNextBehaviour triggers a re-initialisation. This way
        // the actor is re-initialised as soon as its readiness condition turns true, and all other
        // completions are ignored.
        if(args.quest.Id == (int)QuestId.PA2_CloseTimePortal)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
        }
    }
}
