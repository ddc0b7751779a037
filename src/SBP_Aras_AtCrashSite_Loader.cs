/*
 * Places Aras in PlanetapieJangwa with the SBP_Aras_AtCrashSite behaviour. Once FindSara is
 * completed, it uses the reunited spawn and one-liner group 1. It becomes ready for the dream
 * machine loader when MakeDreamMachine is assigned. A listener reinitialises the actor when the
 * quest with id 391 is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_Aras_AtCrashSite_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Aras_ReadyToMakeDreamMachine_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get { return QuestMan.IsCompleted(QuestId.PA1_FindSara); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA1_MakeDreamMachine); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "ArasSpawn";
        Actor.State.CurrentBehaviour = "SBP_Aras_AtCrashSite";
        if (ActiveInStory)
        {
            Actor.State.OnelinerGroup = 1;
            Actor.State.SpawnPoint = "ArasReunitedSpawn";
        }
        else
            Actor.State.SpawnPoint = "ArasSpawn";
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == 391)
            Actor.ForceInitialize();
    }

    public override void SetNextStoryState()
    {
        // The group is cleared before the base call, so it is back to 0 when the next loader's
        // state is applied.
        Actor.State.OnelinerGroup = 0;
        base.SetNextStoryState();
    }
}
