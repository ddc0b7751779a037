/// <summary>
/// On click, adds the first dream to the backpack and sets the flag on this actor's state, both
/// within one save request. Once the request has executed, it forces this actor's loader and
/// re-initializes Lycia.
/// </summary>
public class SBP_PlanetapieDreamMachine_GiveDream : DefaultStoryBehaviour
{
	/// <summary>
	/// The give-dream loader reads this key as its readiness test.
	/// </summary>
	public static readonly string parameter = "dreamonegiven";

	protected override void OnClick()
	{
		base.OnClick();

		var request = new Lornevel.Story.StateSaveRequest();

		Lornevel.Story.Actor candyDream = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.DreamOne);
		candyDream.AddToBackPack(request, Lornevel.Story.AddToBackpackAcquireOption.WhenNew);

		Actor.State.SetBool(parameter, true);
		request.Add(Actor.State, false);

		request.Execute(r => {
			ForceActors();
		});
	}

	private void ForceActors() {
		ForceLoader();
		
		Lornevel.Story.Actor lycia = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Lycia);
		lycia.ForceInitialize();
	}
}
