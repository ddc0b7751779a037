/*
 * Hides one set of objects and shows another while the player is inside this object's AreaTrigger,
 * and reverses both on exit. Colliders other than the player are ignored.
 */
using UnityEngine;
using Lornevel;

[RequireComponent(typeof(AreaTrigger))]
public class AreaTriggerObjectsToggler : MonoBehaviour
{
	public GameObject[] HideObjectsIfPlayerInArea;
	public GameObject[] ShowObjectsIfPlayerInArea;

	void OnAreaTriggerEnter(Collider other)
	{
		if(other.gameObject == GameController.Instance.Player)
		{
			ActivateObjects(HideObjectsIfPlayerInArea, false);
			ActivateObjects(ShowObjectsIfPlayerInArea, true);
		}
	}

	void OnAreaTriggerExit(Collider other)
	{
		if(other.gameObject == GameController.Instance.Player)
		{
			ActivateObjects(HideObjectsIfPlayerInArea, true);
			ActivateObjects(ShowObjectsIfPlayerInArea, false);
		}
	}

	void ActivateObjects(GameObject[] objects, bool active)
	{
		// Every element is switched, so the arrays must contain no null entries.
		for(int i = 0, ct = objects.Length; i < ct; i++)
			objects[i].SetActive(active);
	}
}
