/*
 * Norman idles at the helicopter platform in the cosmic mountain scene with no behaviour. Once the
 * clear-toxic-waste quest from Najade is assigned, the chain moves on to the order-barrels loader.
 */
using UnityEngine;

public class SBA_Norman_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Norman_OrderBarrels_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_ClearToxicWaste); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Marché cosmique
        //Point d'apparition * NormanHelicopterPlatformIdleSpawn
        //Comportement * Vide
        
        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquarieCosmicMountain;
        ActorState.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";
        ActorState.CurrentBehaviour = string.Empty;
    }
}
