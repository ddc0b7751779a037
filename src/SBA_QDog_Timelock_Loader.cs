/*
 * Keeps the dog actor at its Port Aquas idle spawn. Once the AA3_WaitForRiverFlow timelock has
 * passed, it gives the actor the SBA_QDog_Timelock behaviour, highlighted on start; before that
 * the behaviour is cleared. A TimelockUpdated listener calls Actor.ForceLoaderCheck so a timelock
 * change reaches this loader. From act 4 on, it reports ready for SBA_QAnimal_StartAct4_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_QDog_Timelock_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_QAnimal_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    protected override bool ActiveInStory { get { return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA3_WaitForRiverFlow); } }
    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.HighlightOnStart = true;
            Actor.State.CurrentBehaviour = "SBA_QDog_Timelock";
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
    
    protected void Awake()
    {
        // Added in Awake and removed in OnDestroy as a pair. The handler does not look at which
        // timelock changed, so every timelock update triggers a check.
        Messenger.AddListener(Messages.TimelockUpdated, OnTimeLockUpdated);
    }
    
    protected void OnDestroy()
    {
        Messenger.RemoveListener(Messages.TimelockUpdated, OnTimeLockUpdated);
    }

    private void OnTimeLockUpdated()
    {
        Actor.ForceLoaderCheck();
    }
}
