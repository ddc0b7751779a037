/*
 * Stops the music box's spinning parts when its actor has no charge left: after the story state
 * loads, every Rotate in its children, including inactive ones, is disabled if "charge" is zero or
 * below. It needs an ActorInfo on the same object.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBQAct3MusicBox : MonoBehaviour, IClonableBehaviour
{	
	IEnumerator Start ()
	{
		while(!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		ActorInfo ai = gameObject.GetComponent<ActorInfo>();
		double charge = ai.Actor.State.GetNumber("charge");
		if(charge > 0)
		{
			yield break;
		}
		Rotate[] rotators = gameObject.GetComponentsInChildren<Rotate>(true);
		if(rotators.Length == 0)
		{
			yield break;
		}
		foreach(Rotate r in rotators)
		{
			r.enabled = false;
		}
	}

	public MonoBehaviour CopyTo (GameObject obj)
	{
		return obj.AddComponent<SBQAct3MusicBox> ();
	}
}
