using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Mauritz_Sleeping_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Loader used after sleeping, once act 5 starts.
    /// </summary>
    protected override string NextStoryStateLoader { get{ return "SBP_Mauritz_StartAct5_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            return GameController.Story.CurrentAct > 4; 
        }
    }

    /// <summary>
    /// Sleeping pose with one-liners turned off, kept until act 5.
    /// </summary>
    public override void SetActiveStoryState()
    {   
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "MauritzSleepingSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
