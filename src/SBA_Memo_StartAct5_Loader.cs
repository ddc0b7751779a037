/*
 * Memo's act 5 state is idle at the cosmic sea spawn in the cosmic mountain scene, with an empty
 * behaviour. Readiness is always false, so this state never advances.
 */
using UnityEngine;

public class SBA_Memo_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau* Marché cosmique
        //Point d'apparition* MemoCosmicSeaIdleSpawn
        //Comportement* (Vide)


        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "MemoCosmicSeaIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;        
    }
}
