using UnityEngine;

/// <summary>
/// Najade's last state in this act; it never advances.
/// </summary>
public class SBA_Najade_WeighAnchor_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //Niveau* Bureau du directeur
        //Point d'apparition * NajadeNavigatiaIdle2 Spawn (Voir le plan)
        //Comportement * (Vide)
        
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "NajadeNavigatiaIdle2Spawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
