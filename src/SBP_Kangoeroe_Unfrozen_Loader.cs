/*
 * Places the unfrozen Kangoeroe at KangoeroeSpawn in Jangwa with no behaviour. When CurrentAct
 * goes above 2, it hands over to SBP_Kangoeroe_StartAct3_Loader, whose class name the string must
 * match exactly.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Kangoeroe_Unfrozen_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Kangoeroe_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // move to next storystateloader as soon as kangoeroe is with other villagers
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "KangoeroeSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
