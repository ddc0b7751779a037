/*
 * Shows the corridor's aquarium door as active when the scene starts, then reports itself loaded.
 */
using Lornevel;
using UnityEngine;

public class SBA_Corridor_OpenAquarie : MonoBehaviour, ISceneLoadable
{
	private bool _finished;

	public bool IsLoadableLoaded
	{
		get { return _finished; }
	}

	public bool UnregisterWhenFinished
	{
		get { return true; }
	}

	private void Start()
	{
		MonoSingleton<GameController>.Instance.RegisterLoadable(this);
		var aquariumDoor = GameObject.Find(CorridorDoorNames.AquarieDoorName);

		// Hides the door's non-active child and shows its active child.
		aquariumDoor.transform.Find(CorridorDoorNames.NonActiveName).gameObject.SetActive(false);
		aquariumDoor.transform.Find(CorridorDoorNames.ActiveName).gameObject.SetActive(true);
		_finished = true;
	}
}
