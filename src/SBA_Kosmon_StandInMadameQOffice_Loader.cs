/*
 * Places Kosmon at the window spawn in Madame Q's office scene with an empty behaviour. He stays
 * there until the protect-crew quest is completed, and then the chain moves on to the weigh-anchor
 * loader, which sends him to the director's office.
 */
using UnityEngine;

public class SBA_Kosmon_StandInMadameQOffice_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Kosmon_WeighAnchor_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_ProtectCrew); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau* Bureau de Mado
        //Point d'apparition * KosmonStareThroughWindow (X)
        //Comportement* (Vide)

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.QOfficeSceneName;
        ActorState.SpawnPoint = "KosmonStareThroughWindow";
        ActorState.CurrentBehaviour = string.Empty;
        
    }

}
