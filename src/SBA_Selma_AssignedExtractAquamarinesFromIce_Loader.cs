/*
 * Places Selma drumming at the ice bank with no story behaviour until the
 * AA4_BabyDragonComesToIceCave dialog has finished. The DialogEnded listener forces a loader check
 * only when that exact dialog ends, so readiness is re-tested then.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Selma_AssignedExtractAquamarinesFromIce_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Selma_Jamming_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_BabyDragonComesToIceCave);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "SelmaIceBankDrummingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		// Registered here and removed in OnDestroy so that both calls stay in step.
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA4_BabyDragonComesToIceCave)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
