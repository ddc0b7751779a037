/*
 * Shows the safe open and highlighted. The first click in range puts the color key puzzle in the
 * backpack and sets a collected flag in the actor state. It saves both through one request, then
 * removes the key from the safe's visuals.
 */
using Lornevel.Story;

internal class SBA_SafeSpybond_TakeColorKey : StoryBehaviour
{
	/// <summary>
	/// The same key is read by SBA_SafeSpybond_TakeColorKey_Loader to choose between this behaviour
	/// and the empty safe.
	/// </summary>
	public static readonly string CollectedColorKeyPuzzle = "collectedcolorkeypuzzle";

	/// <summary>
	/// Stops a second click from giving the item again; it is held on this instance, while the flag
	/// in Actor.State is what the loader reads.
	/// </summary>
	private bool _itemGiven;

	private SafeSpybondBehaviour _safeSpybondBehaviour;

	protected override void DoInit()
	{
		Actor.Highlighted = true;
		_safeSpybondBehaviour = Actor.ActorInstance.gameObject.GetComponent<SafeSpybondBehaviour>();
		_safeSpybondBehaviour.ShowOpen();
	}

	protected override void OnClickInRange()
	{
		if (!_itemGiven)
		{
			Actor.Highlighted = false;
			_itemGiven = true;
			Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ColorKeyPuzzle);
			// A single request gathers the backpack change and the state change, so Execute
			// handles them together.
			StateSaveRequest stateSaveRequest = new StateSaveRequest();
			actor.AddToBackPack(stateSaveRequest, AddToBackpackAcquireOption.WhenNew);
			Actor.State.SetBool(CollectedColorKeyPuzzle, true);
			stateSaveRequest.Add(Actor.State, false);
			stateSaveRequest.Execute();
			_safeSpybondBehaviour.RemoveColorKey();
		}
	}
}
