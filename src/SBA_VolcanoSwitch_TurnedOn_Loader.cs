/*
 * Final switch state: it stays in the switch room running the turned-on behaviour and never
 * reports ready, so no later loader follows.
 */
using Lornevel.Story;

public class SBA_VolcanoSwitch_TurnedOn_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
        Actor.State.SpawnPoint = "VolcanoSwitch";
        Actor.State.CurrentBehaviour = "SBA_VolcanoSwitch_TurnedOn";
    }
}
