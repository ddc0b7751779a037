/*
 * Places Antwan at the beach spawn on the cosmic mountain with a click dialog, and hands over to
 * the end-of-act-4 loader once the aquamarine quest is done or the baby dragon prop is in the
 * backpack. A collected-item listener, registered in Awake and removed in OnDestroy, re-runs the
 * loader check when the dragon is picked up.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Antwan_GateKeeper_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Antwan_EndAct4_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Either condition is enough, so the hand-over can happen as soon as the dragon is
            // carried, before the quest completes.
            return QuestMan.IsCompleted(QuestId.AA4_ExtractAquamarinesFromIce) || GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BabyDragonProp);
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_AntwanGatekeeper);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanMQBeachIdleLandSpawn";
        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Highlight only while the gatekeeper dialog has not finished, so the actor stops being
        // highlighted once it has been played.
        behaviourParams.HighlightOnStart = (ActiveInStory);
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.OnClickDialog = DialogNames.AA4_AntwanGatekeeper;
    }

    private void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        // ItemCollected fires for every item, so only the dragon, one of the ready conditions,
        // triggers a check.
        if (args.actor.ActorId == ActorId.BabyDragonProp)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
