/*
 * Places the shaft with no behaviour until the time-thieves quest completes, then hands over to
 * the loader that receives the fire starter.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_JismondiOriginFireStarterShaft_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA5_StopArmyTimeThieves);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_JismondiOriginFireStarterShaft_ReceiveFireStarter_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        // The scene and spawn match the next loader, so the hand-off changes only the behaviour
        // setup.
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondiOrigin;
        Actor.State.SpawnPoint = "JismondiOriginFireStarterShaftSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
