/*
 * Places the actor in the Jismondi scene and picks its spawn point by whether
 * PA5_StopArmyTimeThieves is completed. Once PA2_ReturnOriginalFire is completed, it is ready to
 * hand off to SBP_Morten_GettingApprehended_Loader. Awake subscribes OnQuestComplete to
 * quest-completion messages and OnDestroy removes the same handler, so the two must stay matched.
 * Completion of either quest forces the actor to re-initialise.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Morten_FinalStandoff_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA2_ReturnOriginalFire); } }
    protected override string NextStoryStateLoader { get { return "SBP_Morten_GettingApprehended_Loader"; } }

    protected override bool ActiveInStory
    {
        get
        {
            // Stays true until PA5_StopArmyTimeThieves is completed, and SetActiveStoryState reads
            // it to choose between the entrance-origin spawn and the defeated spawn.
            return !QuestMan.IsCompleted(QuestId.PA5_StopArmyTimeThieves);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "MortenEtranceOriginSpawn";
        }
        else
        {
            Actor.State.SpawnPoint = "MortenDefeatedSpawn";
        }
        

        Actor.State.CurrentBehaviour = String.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Only these two quests re-run the actor's initialisation; other completed quests are
        // ignored.
        if (args.quest.Id == (int)QuestId.PA5_StopArmyTimeThieves || args.quest.Id == (int)QuestId.PA2_ReturnOriginalFire)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
        }
    }
}
