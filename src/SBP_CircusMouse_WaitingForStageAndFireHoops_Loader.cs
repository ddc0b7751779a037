/*
 * Loader for the first circus mouse during the fire hoop quest. While PA4_MakeFireHoopAndStage is
 * open, the mouse stands at its normal spawn running the waiting-for-stage behaviour; once the
 * quest is completed, it moves to the jumping spawn with no behaviour. It passes to the sleeping
 * loader when the gatekeeper bear went to sleep, and the FellAsleep message forces
 * re-initialization.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusMouse_WaitingForStageAndFireHoops_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_CircusMouse_Sleeping_Loader";

    public override bool IsReadyForNextBehaviour => SBP_BearMassis_Gatekeeper.WentToSleep;

    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.PA4_MakeFireHoopAndStage);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "CircusMouseSpawn";
            Actor.State.CurrentBehaviour = "SBP_CircusMouse_WaitingForStageAndFireHoops";
        }
        else
        {
            Actor.State.SpawnPoint = "CircusMouseJumpingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    void OnFellAsleep()
    {
        Actor.ForceInitialize();
    }
}
