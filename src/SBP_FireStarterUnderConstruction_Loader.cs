/*
 * Shows the construction site only while the construction quest is assigned and the build is not
 * yet complete, reading the static part list and Wasilango count from the behaviour class.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_FireStarterUnderConstruction_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            bool repair = QuestMan.IsAssigned(QuestId.PA5_ConstructFireStarter);
            bool completed = SBP_WasilangoFueledInventionUnderConstruction.IsFullyConstructed(Actor.State, SBP_FireStarterUnderConstruction.parts, SBP_FireStarterUnderConstruction.nbWasilangosNeeded);
            // Example: quest assigned and IsFullyConstructed true gives true && false = false, so
            // SetActiveStoryState takes the else branch and sets all three fields to empty
            // strings.
            return repair && !completed;
        }
    }

    public override void SetActiveStoryState()
    {
        if(ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
            Actor.State.SpawnPoint = "UnderConstructionSpawn";
            Actor.State.CurrentBehaviour = "SBP_FireStarterUnderConstruction";
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
