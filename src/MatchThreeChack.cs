/*
 * Searches for a connected match by flood fill. ChackMe adds this object to the shared list, then
 * scans every transform under the object named Container and recurses into each close neighbor
 * with the same tag. A particle is spawned at this object for each matching neighbor found, and
 * the list ends up holding the connected group.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchThreeChack : MonoBehaviour {
	public GameObject particle;

	public void ChackMe (List<GameObject> result)
	{
		GameObject container = GameObject.Find ("Container");
		if (container != null)
		{
			GetComponent<Rigidbody> ().position = new Vector3(GetComponent<Rigidbody> ().position.x, GetComponent<Rigidbody> ().position.y, 0.0f); //arkada fiziğe düşmemesı lazım
			Vector3 myPosition = transform.position;
			
			// Already-visited objects return here, which stops endless recursion between
			// neighbors.
			if (result.Contains (gameObject))
				return;
			
			result.Add (gameObject);
			// GetComponentsInChildren also includes Container's own transform.
			Transform[] components = container.GetComponentsInChildren<Transform> ();
			foreach (Transform component in components)
			{
				Vector3 newPosition = component.transform.position;
				newPosition.z = 0.0f;
				myPosition.z = 0.0f;
				// This is the squared XY distance; a neighbor must lie between 0.0001 and 0.1,
				// which is a distance of about 0.01 to 0.316.
				float square = (newPosition - myPosition).sqrMagnitude;
				
				
				if (gameObject != component.gameObject && square > 0.0001 && square < 0.1)
				{
					if (gameObject.tag == component.gameObject.tag)
					{
						Instantiate (particle, transform.position, transform.rotation);
						
						// The recursion goes through the neighbor's own component and passes along
						// the same list.
						component.gameObject.GetComponent<MatchThreeChack> ().ChackMe (result);
					}
				}
			}
		} else {
			Debug.LogWarning("Gameobject Container could not be found");		
		}
	}
}
