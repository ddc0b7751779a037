using UnityEngine;

/// <summary>
/// Final state for Kosmon in this act; IsReadyForNextBehaviour is always false, so no later loader
/// follows.
/// </summary>
public class SBA_Kosmon_BeachParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA (électif) Après le départ
        //Niveau* Marché cosmique
        //Point d'apparition* KosmonBeachDoingChickenDanceSpawn
        //Comportement* SB_NoOnelinersBehaviour


        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "KosmonBeachDoingChickenDanceSpawn";
        // Uses the behaviour without oneliners, unlike Madame Q's beach party state, which sets a
        // oneliner group.
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
