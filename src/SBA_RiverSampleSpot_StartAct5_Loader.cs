/*
 * Holds the river sample spot inactive in the ice world until the purify-ice-river quest is
 * assigned, then names the sample-river loader as next. For its lifetime it listens for
 * quest-assigned messages, and when that quest arrives it asks its actor for an immediate loader
 * check.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_RiverSampleSpot_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_RiverSampleSpot_SampleRiver_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_PurifyIceRiver); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SampleRiverSpot";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake ()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, CheckLoader);
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, CheckLoader);
    }

    void CheckLoader (QuestMessageArgs args)
    {
        // Quest ids are compared as ints; any other assigned quest is ignored.
        if (args.quest.Id == (int)QuestId.AA5_PurifyIceRiver)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
