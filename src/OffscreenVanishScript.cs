/*
 * Returns the root to the pool on leaving view, or destroys it without a main camera.
 */
using UnityEngine;
using Lornevel;


public class OffscreenVanishScript : MonoBehaviour
{
	public GameObject rootObject;

	void OnBecameInvisible()
	{
		if (Camera.main == null)
		{
			Destroy(rootObject);
			return;
		}

		rootObject.Recycle();
	}

}
