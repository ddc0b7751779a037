/*
 * Najade idles at the chemistry lab spawn of the aquatic scene with an empty behaviour. Once the
 * ice river sample is in the backpack, the chain moves to the says-to-test-sample loader.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_SaysToTestSample_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SampleIceRiver); }
    }


    public override void SetActiveStoryState()
    {
        //Niveau * Niveau aquatique
        //Point d'apparition * NajadeChemlabIdleSpawn (context)
        //Comportement * Vide
        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquaticLabSceneName;
        ActorState.SpawnPoint = "NajadeChemlabIdleSpawn";
        ActorState.CurrentBehaviour = string.Empty;
    }
}
