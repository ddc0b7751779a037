using UnityEngine;

/// <summary>
/// Final state for Madame Q in this act, dancing at the beach with a oneliner group.
/// </summary>
public class SBA_MadameQ_BeachParty_Loader : StoryBehaviourLoader {

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA (électif) Après le départ
        //Niveau * Marché cosmique
        //Point d'apparition * MadameQBeachDoingTwistDanceSpawn
        //Comportement * Vide
        //Oneliner * 1

        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "MadameQBeachDoingTwistDanceSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Selects oneliner group 1 for this state.
        Actor.State.OnelinerGroup = 1;

    }

}
