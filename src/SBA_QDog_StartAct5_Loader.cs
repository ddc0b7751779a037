/*
 * Keeps QDog idle at Port Aquas with no behaviour. It reports ready for the ask-help loader once
 * the backpack holds the ice-river sample or the clear-toxic-waste quest is assigned; either
 * condition alone is enough.
 */
using UnityEngine;

public class SBA_QDog_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_QDog_AskHelp_loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.SampleIceRiver) || QuestMan.IsAssigned(QuestId.AA5_ClearToxicWaste); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
