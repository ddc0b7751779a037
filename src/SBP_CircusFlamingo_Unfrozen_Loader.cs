using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Unfrozen, the flamingo idles and gets no water-bag step, going straight to sleeping once the
/// gatekeeper sleeps.
/// </summary>
public class SBP_CircusFlamingo_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_CircusFlamingo_Sleeping_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        // The static flag lets a reload after the sleep message still move the flamingo on.
        get { return SBP_BearMassis_Gatekeeper.WentToSleep; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusFlamingoSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    /// <summary>
    /// ▪ Quest start trigger: SBP_CircusFlamingo_Unfrozen_Loader's SetActiveStoryState always sets the current
    /// behaviour to string.Empty.
    /// ▪ Quest end trigger: SBP_CircusFlamingo_Unfrozen_Loader subscribes to messages and waits for the message
    /// with the id, SBP_BearMassis_Gatekeeper.FellAsleepMessage, to trigger, so it can force itself and advance 
    /// to the next loader behaviour in sequence, SBP_CircusFlamingo_Sleeping_Loader.
    /// </summary>
    private void Awake() { Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

    private void OnDestroy() { Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

    /// <summary>
    /// Every fell-asleep message forces a reload.
    /// </summary>
    private void OnFellAsleep() { Actor.ForceInitialize(); }
}
