/*
 * The polar bear's fixed act 5 state is the walking spawn on the ice cream embankment in the ice
 * world scene, with an empty behaviour. Readiness is always false, so it never advances.
 */
using UnityEngine;

public class SBA_PolarBear_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Aurore
        //Point d'apparition * IceBearIceCreamEmbankmentWalkingSpawn
        //Comportement * Passer

        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentWalkingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
