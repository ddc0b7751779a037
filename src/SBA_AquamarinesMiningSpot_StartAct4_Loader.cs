/*
 * Holds the mining spot idle in the ice world until the aquamarine extraction quest is assigned,
 * then hands over to the attempt-mining loader. A QuestAssigned listener, added in Awake and
 * removed in OnDestroy, forces a loader check when that quest is assigned, and only for that
 * quest.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_AquamarinesMiningSpot_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_AquamarinesMiningSpot_AttemptMining_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "AquamarinesMiningSpotSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA4_ExtractAquamarinesFromIce)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
