/*
 * Marks a decoration item with a priority and colour and can highlight it with an ActorHighlight
 * component, which is added with pulsing off the first time it is needed. It also plays a springy
 * "hobble" on its y scale through iTween, and every hobble ends by setting the scale back to one.
 */
using UnityEngine;
using System.Collections;

public class BribraBreadDecorationItem: MonoBehaviour 
{
	public int prio;
	public Color color;
	private bool isHighlighted;
	public BribraBreadMakingStage stage;
	public float guiScale = 150f;
	
	public float hobbleStartHeight = 0.9f;
	public float reHobbleTreshold = 0.02f;
	public float hobbleTime = .5f;
	
	
	public bool Highlighted
	{
		get {return isHighlighted;}
		set 
		{
			isHighlighted = value;
			
			ActorHighlight hl = this.gameObject.GetComponent<ActorHighlight>();
			if (hl == null)
			{
				hl = this.gameObject.AddComponent<ActorHighlight>();
				hl.Pulse = false;
			}
			hl.enabled = value;
		}
	}
	
	void Start()
	{
		isHighlighted = false;
	}
	
	public void Hobble()
	{
		StartCoroutine("DoHobble");
	}
	
	IEnumerator DoHobble()
	{


		// Any running tween is stopped first, so hobbling again does not stack a second scale
		// tween on the first.
		iTween.Stop (this.gameObject);
		yield return null;

		// With the default values, an item already squashed below 0.88 springs back to 1 from
		// where it is. Otherwise it snaps to 1 and scales up from 0.9.
		if (this.transform.localScale.y < (hobbleStartHeight - reHobbleTreshold))
		{
			iTween.ScaleTo(this.gameObject, iTween.Hash("y", 1.0f, "easeType", iTween.EaseType.easeOutElastic, "time", hobbleTime, "onComplete", "ResetScale"));
		}
		else
		{
			this.transform.localScale = Vector3.one;
			yield return null;
			iTween.ScaleFrom(this.gameObject, iTween.Hash("y", hobbleStartHeight, "easeType", iTween.EaseType.easeOutElastic, "time", hobbleTime, "onComplete", "ResetScale"));
		}
	}
	
	void ResetScale()
	{
		this.transform.localScale = Vector3.one;
	}
}
