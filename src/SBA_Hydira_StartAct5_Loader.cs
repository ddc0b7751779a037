/*
 * Parks Hydira at the cliffs idle spawn in the cosmic mountain scene with an empty behaviour. Once
 * the new-song quest for Hydira is assigned, the chain moves to the needs-new-song loader, where
 * the music box can be used on her.
 */
using UnityEngine;

public class SBA_Hydira_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Hydira_NeedsNewSong_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_NewSongForHydira); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Marché cosmique
        //Point d'apparition *  HydiraCliffsIdleSpawn (A)
        //Comportement *  (Vide)

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquarieCosmicMountain;
        ActorState.SpawnPoint = "HydiraCliffsIdleSpawn";
        ActorState.CurrentBehaviour = "";

    }
}
