using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// This behaviour instantiaty a standard behaviour.
/// </summary>  
public class SBP_Kosmon_StartAct4_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Loader used for this character once act 5 starts.
    /// </summary>
    protected override string NextStoryStateLoader { get { return "SBP_Kosmon_StartAct5_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Stays false all through act 4, so Kosmon stays at the school.
            return GameController.Story.CurrentAct > 4; 
        }
    }
    
    public override void SetActiveStoryState()
    {  
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "KosmonSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
