using UnityEngine;

/// <summary>
/// Jalvitia's only state in act 5; it never advances and has no interaction.
/// </summary>
public class SBA_Jalvitia_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau* Jalvitia Tower
        //Point d'apparition* JalvitiaIdleSpawn
        //Comportement* (Vide)

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquarieJalvitiaTower;
        ActorState.SpawnPoint = "JalvitiaIdleSpawn";
        ActorState.CurrentBehaviour = string.Empty;
    }
}
