/*
 * Plays an animation on a target object the first time a trigger collider is entered, then removes
 * this component.
 */
using UnityEngine;

public class PlayOneShotOnEnter : MonoBehaviour {
	public GameObject go;
	public AnimationClip animClip;
	public string triggerName;

    void Start () {
		// Without a set clip, the target's default Animation clip is used, and go defaults to this
		// object.
		if(!animClip) {
			if(!go) {
				go = gameObject;
			}
			animClip = go.GetComponent<Animation>().clip;
		}
	}
	
	void OnTriggerEnter () {
		if(animClip) {
			go.GetComponent<Animation>().Play(animClip.name);
		} else if(triggerName != null) {
			go.GetComponent<Animator>().SetTrigger(triggerName);
		}
		Destroy(this);
	}
}
