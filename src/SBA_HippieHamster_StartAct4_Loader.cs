/*
 * Keeps the actor idle at the cosmic mountain bar spawn with no behaviour until a particular
 * dialog has finished, then hands over to the WithFlipAndFlop loader.
 */
using Lornevel.Story;
using Lornevel;

public class SBA_HippieHamster_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_HippieHamster_WithFlipAndFlop_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_FlipFlopOxibellsTwo_Succeed);


	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake()
	{
		// Readiness is a dialog check only, so this listener is what prompts the re-check.
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	void OnDestroy()
	{
		// Removes the handler added in Awake so it does not stay registered after the component is
		// destroyed.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		// Only the dialog that readiness depends on forces a loader check; other dialogs are
		// ignored.
		if (args.dialog == DialogNames.AA4_FlipFlopOxibellsTwo_Succeed)
			Actor.ForceLoaderCheck();
	}
}
