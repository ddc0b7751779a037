/*
 * Places the polar bear at the ice-cream embankment in the ice world and hands over once the
 * gatekeeper dialog has finished. Whether he advises getting a dragon depends on a bool read from
 * the mining spot actor's state, under the key published by
 * SBA_AquamarinesMiningSpot_AttemptMining. A message from that class forces a loader check, so the
 * advice can appear right after a mining attempt. The advice dialog is highlighted until it has
 * been heard once.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBA_PolarBear_AdvicesYouToGetDragon_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_PolarBear_AntwanGatekeeperDialogFinished_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_AntwanGatekeeper);

    protected override bool ActiveInStory
    {
        get
        {
            // Looked up on every read, so SetActiveStoryState sees the mining spot's state as it
            // is at that moment.
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.AquamarinesMiningSpot);
            return actor.State.GetBool(SBA_AquamarinesMiningSpot_AttemptMining.AttemptedMining);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentWorkingSpawn";

        if (ActiveInStory)
        {
            var behaviourSettings = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourSettings.OnClickDialog = DialogNames.AA4_PolarBearGetDragon;
            behaviourSettings.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_PolarBearGetDragon);
            
            behaviourSettings.DisableHighlightOnDialog = true;
            behaviourSettings.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake()
    {
        // Uses the non-generic AddListener, so the handler takes no arguments.
        Messenger.AddListener(SBA_AquamarinesMiningSpot_AttemptMining.AttemptedMiningMessage, OnAttemptedMining);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(SBA_AquamarinesMiningSpot_AttemptMining.AttemptedMiningMessage, OnAttemptedMining);
    }

    void OnAttemptedMining()
    {
        // No filter here: every attempted-mining message triggers a check.
        Actor.ForceLoaderCheck();
    }
}
