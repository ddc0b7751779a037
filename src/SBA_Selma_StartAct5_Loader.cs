/*
 * Works like Sainkho's start-of-act loader, but for Selma. She stays in the ice world with no
 * behaviour. Before the purify-ice-river quest is assigned she drums in the ice-sculpture cave,
 * and after it is assigned she idles on the ice bank. She moves to the river-pure loader once that
 * quest completes.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_Selma_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Selma_RiverPure_Loader"; }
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
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "SelmaIcebankIdleSpawn";
        }
        else
        {
            Actor.State.SpawnPoint = "SelmaIceSculptureCaveDrummingSpawn";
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
    /// Assignment alone does not make this loader ready, so re-initializing is what applies the
    /// changed spawn point while the loader stays current.
    /// </summary>
    void OnQuestAssigned (Lornevel.Story.QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA5_PurifyIceRiver)
        {
            Actor.ForceInitialize();
        }
    }
}
