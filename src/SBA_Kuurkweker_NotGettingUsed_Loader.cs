/*
 * Loader for Kuurkweker in the aquatic lab while he is unused, placed at KuurkwekerSpawn with no
 * behaviour. He is ready for the onsen sample loader once the triggering dialog has finished. From
 * act 2 on, he also listens for that dialog ending to force the check at once.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_Kuurkweker_NotGettingUsed_Loader : StoryBehaviourLoader 
{
	/// <summary>
	/// The single dialog that both IsReadyForNextBehaviour and OnDialogEnded compare against.
	/// </summary>
	readonly string triggeringDialog = DialogNames.AA2_NajadeAntidoteOnsen;

	public SBA_Kuurkweker_NotGettingUsed_Loader ()
	{
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Kuurkweker_WaitingForSampleOnsen_Loader).ToString ();
		}
	}

	override public bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.DialogMan.IsDialogFinished (triggeringDialog);
		}
	}

	override public void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "KuurkwekerSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake ()
	{
		// The listener is added only when the current act is 2 or later at Awake time. Before
		// that, only other checks can advance the loader.
		if (GameController.Story.CurrentAct >= 2) {
			Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogEnded);
		}
	}

	void OnDestroy ()
	{
		Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogEnded);
	}

	void OnDialogEnded (DialogMessageArgs args)
	{
		// Dialog end events for other dialogs are ignored.
		if (args.dialog == triggeringDialog) {
			Actor.ForceLoaderCheck ();
		}
	}
}
