using UnityEngine;
using Lornevel;
using Lornevel.Story;

//This script is used to check which of the two behaviour needs to be loaded
public class SBP_MadameQ_WantsToTakeALookAtTheScrewDriver_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Loader used once act 5 starts.
    /// </summary>
    protected override string NextStoryStateLoader{ get{ return "SBP_MadameQ_StartAct5_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{
            // Stays false all through act 4, even after the screwdriver quest is completed.
            return GameController.Story.CurrentAct > 4;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            // Active until the screwdriver quest is completed; after that Madame Q moves to the
            // dream machine in Ndoto Koloni.
            return !QuestMan.IsCompleted(QuestId.PA4_FindScrewdriverTimeTravelMachine);
        }
    }

    public override void SetActiveStoryState()
    {
        if(ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
            Actor.State.SpawnPoint = "MadameQSpawn";
            // Runs the custom screwdriver behaviour instead of the default parameters.
            Actor.State.CurrentBehaviour = "SBP_MadameQ_WantsToTakeALookAtTheScrewDriver";
        } else {
            Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
            Actor.State.SpawnPoint = "MadameQDreamMachineSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
