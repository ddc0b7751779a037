using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// This behaviour instantiaty a standard behaviour.
/// </summary>  
public class SBP_HectorHamster_StartAct4_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Loader used for this character once act 5 starts.
    /// </summary>
    protected override string NextStoryStateLoader { get { return "SBP_HectorHamster_StartAct5_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Stays false all through act 4, so Hector stays in Jangwa with no behaviour.
            return GameController.Story.CurrentAct > 4; 
        }
    }
    
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "HectorHamsterSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
