/*
 * Keeps Kuurkweker at the aquatic lab spawn with no behaviour until the ice river sample is in the
 * backpack. The chain then proceeds to the analyse-river-sample loader, where that sample can be
 * used on him.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Kuurkweker_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Kuurkweker_AnalyseRiverSample_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SampleIceRiver); }
    }

    public override void SetActiveStoryState()
    {
        //Niveau * Niveau aquatique
        //Point d'apparition * KuurkwekerSpawn (Te bezig)
        //Comportement *  -

        var actorState = Actor.State;
        actorState.CurrentScene = GlobalNames.AquaticLabSceneName;
        actorState.SpawnPoint = "KuurkwekerSpawn";
        actorState.CurrentBehaviour = string.Empty;
    }
}
