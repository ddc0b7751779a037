/*
 * Oculientje's only act 5 state is idle at the Aquarie gate spawn in the corridor scene, with an
 * empty behaviour. The readiness check is constantly false, so this state never advances.
 */
using UnityEngine;

public class SBA_Oculientje_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Corridors
        //Point d'apparition * OculientjeGateAquarieIdleSpawn(QC45 du plan)
        //Comportement * Vide

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.CorridorSceneName;
        ActorState.SpawnPoint = "OculientjeGateAquarieIdleSpawn";
        ActorState.CurrentBehaviour = string.Empty;
    }

}
