/*
 * The penguin's fixed act 5 state is idle at the ice bank spawn in the ice world scene, with an
 * empty behaviour. Its readiness check always returns false.
 */
using UnityEngine;

public class SBA_Penguin_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Aurore
        //Point d'apparition * PenguinIceBankIdleSpawn
        //Comportement * passer

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquarieIceWorld;
        ActorState.SpawnPoint = "PenguinIceBankIdleSpawn";
        ActorState.CurrentBehaviour = string.Empty;
    }
}
