/*
 * Puts the switch in the switch room running SBA_VolcanoSwitch_TurnSwitchOn, and hands over to
 * SBA_VolcanoSwitch_TurnedOn_Loader once VA5_TurnOnVulcano is completed.
 */
using Lornevel.Story;

public class SBA_VolcanoSwitch_TurnSwitchOn_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_VolcanoSwitch_TurnedOn_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
        Actor.State.SpawnPoint = "VolcanoSwitch";
        Actor.State.CurrentBehaviour = "SBA_VolcanoSwitch_TurnSwitchOn";
    }
}
