/*
 * Reacts to the provoking penguin. When OnProvokePenguin arrives and no reaction is running, it
 * finds the spawned clone that matches this object's name. It can turn that clone towards the
 * penguin, then plays a reaction trigger followed by an idle trigger. isReacting blocks a second
 * reaction until the whole sequence has finished.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class SBDAct5ProvokeTargetBehaviour : MonoBehaviour
{
	public string reactionAnim;
	public string idleAnim;
	
	public GameObject provokingPenguin;
	public bool needsToRotate;
	
	public float reactionDelay = 1;
	public float rotateTime = 0.6f;
	
	private GameObject target;
	
	private bool isReacting;
	
	// Use this for initialization
	public void Start ()
	{
		isReacting = false;
	}
	
	/// <summary>
	/// This receives the message broadcast by the penguin's PlayProvokingPenguin.
	/// </summary>
	void OnProvokePenguin ()
	{
		if(isReacting == false)
		{
			StartCoroutine(ScareAwayPenguin());
		}
	}
	
	IEnumerator ScareAwayPenguin ()
	{
		isReacting = true;
		GetTarget();
		yield return new WaitForSeconds(reactionDelay);
		
		if (needsToRotate)
		{
			RotateTargetToPenguin();
		}
		yield return new WaitForSeconds(rotateTime);
		
		target.GetComponent<Animator>().SetTrigger(reactionAnim);
		// The coroutine waits for the length of the animator's current state on layer 0 before
		// switching back to idle.
		yield return new WaitForSeconds(target.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
		target.GetComponent<Animator>().SetTrigger(idleAnim);
		isReacting = false;
		StopCoroutine(ScareAwayPenguin());
	}
	
	void GetTarget()
	{
		// Digits are stripped from this object's name and "(Clone)" is appended, so "Goat2"
		// becomes "Goat(Clone)"; among matches carrying this component the last one found wins,
		// and with no match target keeps its earlier value.
		string baseName = System.Text.RegularExpressions.Regex.Replace(base.gameObject.name, "[0-9]", string.Empty);
		string fullname = baseName + "(Clone)";
		IEnumerable<GameObject> matches = (UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[]).Where( delegate(GameObject gameObj)
        {
            return gameObj.name == fullname;
        });
		foreach (GameObject g in matches)
		{
			if (g.GetComponent<SBDAct5ProvokeTargetBehaviour>() != null)
			{
				target = g;
			}
		}
	}
	
	void RotateTargetToPenguin()
	{
		Vector3 direction = (provokingPenguin.transform.position - target.transform.position).normalized; //calculating the direction from the target to the penguin
		Quaternion lookRotation = Quaternion.LookRotation(direction); // transforming the direction into a rotation
		// Only the yaw is taken from the look rotation; the tween time equals the rotateTime wait
		// in ScareAwayPenguin.
		Quaternion newRot = Quaternion.Euler(target.transform.rotation.x, lookRotation.eulerAngles.y , target.transform.rotation.z);
		iTween.RotateTo(target, iTween.Hash(iTweenX.rotation, newRot.eulerAngles, iTweenX.time, rotateTime));
	}
}
