/*
 * Disables the ActorOneliners component on this object once the story state has loaded, and copies
 * itself onto another object by adding a fresh instance there.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class ActorOnelinersDeactivator : MonoBehaviour, IClonableBehaviour {


	IEnumerator Start ()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}

		ActorOneliners ao = GetComponent<ActorOneliners>();
		if (ao != null) ao.enabled = false;
	}

	public MonoBehaviour CopyTo (GameObject obj)
	{	
		return obj.AddComponent<ActorOnelinersDeactivator>();
	}
}
