/*
 * Keeps Sainkho in the ice world without a behaviour, choosing the spawn by whether the
 * purify-ice-river quest is assigned. It reports ready for the river-pure loader once that quest
 * is completed.
 */
using UnityEngine;
using Lornevel;

public class SBA_Sainkho_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Sainkho_RiverPure_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_PurifyIceRiver); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        // Before the quest is assigned, Sainkho drums in the ice-sculpture cave; after it is
        // assigned, Sainkho idles on the ice bank.
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "SainkhoIcebankIdle2Spawn";
        }
        else
        {
            Actor.State.SpawnPoint = "SainkhoIceSculptureCaveDrummingSpawn";
        }
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake ()
    {
        Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    /// <summary>
    /// Readiness needs completion, not assignment, so a loader check alone would not change
    /// anything here. ForceInitialize is called so the assignment-dependent spawn choice is applied
    /// while this loader is still current.
    /// </summary>
    void OnQuestAssigned (Lornevel.Story.QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA5_PurifyIceRiver)
        {
            Actor.ForceInitialize();
        }
    }
}
