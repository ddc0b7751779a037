/// <summary>
/// Moves the hamster to the transform of the scene object named by his spawn point, then listens
/// for dialogs ending. When VA2_SpeurneusWachten ends, it forces a loader check and unsubscribes.
/// </summary>
public class SBV_ShipHamster_ComesWithHisBoat : StoryBehaviour
{
	/// <summary>
	/// True while the dialog listener is registered, so OnDestroy removes the listener only if the
	/// handler has not already done so.
	/// </summary>
	private bool waitingForDialog;

	protected override void DoInit()
	{
		var transform = UnityEngine.GameObject.Find(Actor.State.SpawnPoint).transform;
		gameObject.transform.position = transform.position;
		gameObject.transform.rotation = transform.rotation;

		waitingForDialog = true;
		Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDialogFinished(Lornevel.Story.DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.VA2_SpeurneusWachten)
			return;

		Actor.ForceLoaderCheck();
		Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		waitingForDialog = false;
	}

	private void OnDestroy()
	{
		if (!waitingForDialog)
			return;

		Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		waitingForDialog = false;
	}
}
