using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_HorseVictoria_Sleeping_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Loader used after sleeping, once act 5 starts.
    /// </summary>
    protected override string NextStoryStateLoader { get{ return "SBP_HorseVictoria_StartAct5_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            return GameController.Story.CurrentAct > 4; 
        }
    }

    /// <summary>
    /// Sleeping pose at its own spawn point; the named behaviour turns off the one-liners so the
    /// horse stays quiet while asleep.
    /// </summary>
    public override void SetActiveStoryState()
    { 
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "HorseVictoriaSleepingSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
