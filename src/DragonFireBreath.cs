/*
 * Switches the fire-breath object on for `fireBreathDuration` seconds and off for a random time
 * between the min and max interval, repeating while `firebreathing` is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragonFireBreath : MonoBehaviour {
	
	public GameObject fireBreath;
	public float fireBreathDuration = 3f;
	public float fireBreathIntervalMinValue = 5f;
	public float fireBreathIntervalMaxValue = 10f;
	
	bool firebreathing = true;
	
	private IEnumerator PlayFireBreathAnim(){
		while(firebreathing){
			fireBreath.SetActive(true);
			yield return new WaitForSeconds(fireBreathDuration);
			fireBreath.SetActive(false);
			yield return new WaitForSeconds(Random.Range(fireBreathIntervalMinValue, fireBreathIntervalMaxValue));
		}	
	}
	
	void OnDisable()
	{
		// The loop sees this only at its next check, after the current wait ends.
		firebreathing = false;
	}
}
