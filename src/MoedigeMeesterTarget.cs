/*
 * Marks a wheel target as hit, shrinks it over one second, then hides it and asks the game two
 * parents up to check whether the level is cleared. Reset restores it, and the dart reads the
 * score constants.
 */
using UnityEngine;

public class MoedigeMeesterTarget : MonoBehaviour {

	public static readonly int GoodScore = 10;
	public static readonly int GreatScore = 20;
	public static readonly int BullseyeScore = 40;

	public bool IsHit { get; private set; }
	
	// tween the target to "0" before hiding it
	public void Hit()
	{
		IsHit = true;
		iTween.ScaleTo(this.gameObject, Vector3.one*0.05f, 1f);
		Invoke("ScaledDown", 1f);
	}

	public void ScaledDown()
	{
		this.gameObject.SetActive(false);
		iTween.Stop(this.gameObject);
		this.gameObject.transform.parent.parent.GetComponent<MoedigeMeester>().checkTargets();
	}

	public void Reset()
	{
		this.gameObject.SetActive(true);
		this.gameObject.transform.localScale = Vector3.one;
		IsHit = false;
	}
}
