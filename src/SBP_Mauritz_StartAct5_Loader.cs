/*
 * Puts this actor at a fixed spawn with no behaviour; readiness is constant false.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Mauritz_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "MauritzSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Example: CurrentAct 5 gives oneliner group 0; CurrentAct 6 or later gives group 1.
        Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 6 ? 0 : 1;
    }
}
