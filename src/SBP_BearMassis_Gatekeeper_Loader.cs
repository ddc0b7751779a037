/*
 * Places Bear Massis at BearMassisSpawn; while his sleeping flag is unset it sets the click dialog
 * and highlight and gives SBP_BearMassis_Gatekeeper. Once the flag is set it clears the behaviour
 * and is ready for the sleeping loader. FellAsleepMessage forces the actor to initialize.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_BearMassis_Gatekeeper_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_BearMassis_Sleeping_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return SBP_BearMassis_Gatekeeper.WentToSleep; }
    }

    /// <summary>
    /// Exact inverse of IsReadyForNextBehaviour, so the gatekeeper setup and the handover cannot
    /// both hold.
    /// </summary>
    protected override bool ActiveInStory {
        get { return !SBP_BearMassis_Gatekeeper.WentToSleep; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "BearMassisSpawn";
        if (ActiveInStory) {
            DefaultStoryBehaviourParameters sbParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            sbParams.OnClickDialog            = DialogNames.PA4_MassisGatekeeper;
            sbParams.HighlightOnStart         = true;
            sbParams.DisableHighlightOnDialog = true;
            sbParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            Actor.State.CurrentBehaviour = "SBP_BearMassis_Gatekeeper";
        } else {
            // With the flag set the bear stays at BearMassisSpawn, but with an empty behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    //DYNAMIC LOADING

    void Awake()
    {
        Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    private void OnFellAsleep() {
        Actor.ForceInitialize();
    }
}
