/*
 * Puts this actor at a fixed spawn with no behaviour; the readiness check is constant false and no
 * next loader is named.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Esmeralda_StartAct5_Loader : StoryBehaviourLoader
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
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "EsmeraldaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Example: CurrentAct 5 gives oneliner group 0; CurrentAct 6 or later gives group 1.
        Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 6 ? 0 : 1;
    }
}
