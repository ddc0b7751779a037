using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// This behaviour instantiaty a standard behaviour.
/// </summary>  
public class SBP_Lycia_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Lycia_StartAct5_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            return GameController.Story.CurrentAct > 4; 
        }
    }
    
    public override void SetActiveStoryState()
    {  
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
