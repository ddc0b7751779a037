/*
 * Stations Kosmon at the Navigatia idle spawn in the director's office scene with an empty
 * behaviour. He moves to the beach-party loader after the weigh-anchor quest is completed.
 */
using UnityEngine;

public class SBA_Kosmon_WeighAnchor_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Kosmon_BeachParty_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_WeighAnchor); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau* Bureau du directeur
        //Point d'apparition * KosmonNavigatiaIdleSpawn (X)
        //Comportement * (Vide)
        
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "KosmonNavigatiaIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
