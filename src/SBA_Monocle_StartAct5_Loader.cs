using UnityEngine;

/// <summary>
/// Monocle's only state in act 5, idle in the classroom, with no way out of it.
/// </summary>
public class SBA_Monocle_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Klaslokaal
        //Point d'apparition * MonocleClassroomTalking01Spawn (QT24 du plan)
        //Comportement * Vide
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "MonocleClassroomTalking01Spawn";
        Actor.State.CurrentBehaviour = string.Empty;        
    }
}
