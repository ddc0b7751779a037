/*
 * Keeps the capsule invisible at its spawn until the time-machine symbol rock has been clicked,
 * then hands over to the IsVisible loader.
 */
using Lornevel;

public class SBP_TimeTravelCapsule_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_TimeTravelCapsule_IsVisible_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolHasBeenClicked; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "TimeTravelCapsuleSpawn";
		Actor.State.CurrentBehaviour = "SBP_TimeTravelCapsule_IsInvisible";
	}
	
	void Awake()
	{
		Messenger.AddListener(SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolClickedMessage, OnSymbolClicked);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener(SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolClickedMessage, OnSymbolClicked);
	}

	/// <summary>
	/// SymbolClickedMessage is broadcast after the rock sets its clicked flag, so
	/// IsReadyForNextBehaviour is already true when the actor is reinitialized.
	/// </summary>
	void OnSymbolClicked()
	{
		Actor.ForceInitialize();
	}
}
