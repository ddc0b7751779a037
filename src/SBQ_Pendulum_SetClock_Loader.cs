/*
 * Loader for the clock-setting stage. It activates the set-clock behaviour with the hour dialog.
 * It becomes ready once the pendulum state stores minute 8 and hour 4, then hands over to the
 * exposition loader.
 */
using Lornevel.Story;

public class SBQ_Pendulum_SetClock_Loader : StoryBehaviourLoader
{
    private static readonly int WantedTimeMin = 8;
    private static readonly int WantedTimeHour = 4;
    protected override bool ActiveInStory => true;

    /// <summary>
    /// Both stored values must match exactly; for example, hour 4 with minute 7 keeps the actor in
    /// this stage.
    /// </summary>
    public override bool IsReadyForNextBehaviour => 
        Actor.State.GetNumber(KnightPendulum.MinuteProperty) == WantedTimeMin
        && Actor.State.GetNumber(KnightPendulum.HourProperty) == WantedTimeHour;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieCastle;
        Actor.State.SpawnPoint = "PendulumSpawn";
        Actor.State.CurrentBehaviour = nameof(SBQ_Pendulum_SetClock);
        Actor.State.CurrentDialog = DialogNames.QA4_RidderPendulumGeeftMissieUur;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Pendulum_Exposition_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
