/*
 * Puts this actor at a fixed spawn in one scene with no behaviour; readiness is constant false.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Lama_StartAct5_Loader : StoryBehaviourLoader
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
        Actor.State.SpawnPoint = "LamaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
