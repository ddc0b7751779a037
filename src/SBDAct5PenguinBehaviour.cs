/*
 * Makes a penguin pop up at random intervals to provoke a target. After the story state loads, the
 * penguin shrinks itself, turns to face the target and starts an endless loop. Each round grows
 * the penguin, broadcasts OnProvokePenguin to the target, plays a random provoke trigger and
 * shrinks the penguin again.
 */
using System.Collections;
using UnityEngine;

public class SBDAct5PenguinBehaviour : MonoBehaviour
{
	public GameObject target;
	private string[] animNames = new string[]{"Provoke1","Provoke2"};
	private static readonly float startScaleFactor = 0.01f;
	private static readonly float normalScaleFactor = 100;
	private static readonly float scaleTime = 0.9f;
	public float timetodisappear = 5;
	
	
	IEnumerator Start ()
	{
		while(!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		
		// Scaling by 0.01 here and by 100 in Appear returns the penguin to its original size;
		// Disappear scales it by 0.01 again.
		gameObject.transform.localScale = gameObject.transform.localScale * startScaleFactor;
		RotatePenguinTowardsTarget ();
		
		StartCoroutine(LetPenguinShowUpRandomly());
	}
	
	IEnumerator LetPenguinShowUpRandomly()
	{
		while(true)
		{
			// The int overload excludes the upper bound, so the waits are whole seconds from 10 to
			// 19.
			yield return new WaitForSeconds(Random.Range(10, 20));
			StartCoroutine(PlayProvokingPenguin());
		}
	}
	
	void RotatePenguinTowardsTarget()
	{
		Vector3 direction = (target.transform.position - gameObject.transform.position).normalized; //calculating the direction from the penguin to the target
		Quaternion lookRotation = Quaternion.LookRotation(direction); // transforming the direction into a rotation
		gameObject.transform.rotation = lookRotation;
	}
	
	IEnumerator PlayProvokingPenguin()
	{
		Appear();
		yield return new WaitForSeconds(scaleTime);
		// DontRequireReceiver lets the target and its children lack a handler without an error.
		target.BroadcastMessage("OnProvokePenguin", true, SendMessageOptions.DontRequireReceiver);
		gameObject.GetComponent<Animator>().SetTrigger(animNames[Random.Range(0, animNames.Length)]);
		yield return new WaitForSeconds(timetodisappear);
		Disappear();
		yield return new WaitForSeconds(scaleTime);	
		StopCoroutine(PlayProvokingPenguin());
	}
	
	public void Appear()
	{
		iTween.ScaleTo(gameObject, iTween.Hash(iTweenX.scale, gameObject.transform.localScale * normalScaleFactor, iTweenX.time, scaleTime,
			iTweenX.easeType, iTween.EaseType.easeOutElastic));
	}
	
	public void Disappear()
	{
		iTween.ScaleTo(gameObject, iTween.Hash(iTweenX.scale, gameObject.transform.localScale * startScaleFactor, iTweenX.time, scaleTime,
			iTweenX.easeType, iTween.EaseType.easeOutElastic));
	}
}
