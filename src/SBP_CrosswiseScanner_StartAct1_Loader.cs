/*
 * Keeps the Crosswise scanner out of every scene, with no spawn point or behaviour, until
 * BuildCrosswiseScanner is assigned; then the getting-build loader takes over. A listener
 * reinitialises the actor when the quest with id 398 is assigned, and other quests are ignored.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_CrosswiseScanner_StartAct1_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_CrosswiseScanner_GettingBuild_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA2_BuildCrosswiseScanner); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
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
        if (args.quest.Id == 398)
            Actor.ForceInitialize();
    }
}
