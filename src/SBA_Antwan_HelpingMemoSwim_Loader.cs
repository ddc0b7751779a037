/*
 * Drives Antwan at the cosmic mountain until the Memo swim timelock has passed and both AA2 Hydira
 * and Aquamarines quests are assigned. While active, he waits at the diving-board spawn with a
 * highlighted gatekeeper dialog; otherwise he idles on the beach with no behaviour. A DialogEnded
 * listener, registered in Awake and removed in OnDestroy, forces a loader check when the
 * timelock-done dialog finishes. The next loader takes over from act 3.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBA_Antwan_HelpingMemoSwim_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader { get { return "SBA_Antwan_StartAct3_Loader"; } }
    protected override bool ActiveInStory {
        get {
            // This is the negation of all three, so the loader stays active if any one of them is
            // still missing.
            return ! (MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA2_MemoDecidingToSwim) 
                && QuestMan.IsAssigned(QuestId.AA2_StopHydiraPortAquas) 
                && QuestMan.IsAssigned(QuestId.AA2_FindAquamarines));

        }
    }
	public override bool IsReadyForNextBehaviour {
		get { 
			return GameController.Story.CurrentAct >= 3;
		}
	}
	public override void SetActiveStoryState ()
	{
		// The scene is set in both branches; only the spawn point and behaviour depend on
		// ActiveInStory.
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "AntwanDivingboardSpawn";
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            parameters.OnClickDialog = DialogNames.AA2_AntwanGatekeeper;
            parameters.HighlightOnStart = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        } else {
            Actor.State.SpawnPoint = "AntwanBeachIdleLandSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		// Only this dialog triggers re-evaluation; all other dialog endings are ignored.
		if (args.dialog == DialogNames.AA2_MemoTimelock_done) {
			Actor.ForceLoaderCheck();
		}
	}
}
