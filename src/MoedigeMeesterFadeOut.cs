/*
 * Fades the material out over _fadeTime with iTween and destroys the object just after.
 */
using UnityEngine;

public class MoedigeMeesterFadeOut : MonoBehaviour {

	public float _fadeTime = 1f;

	void Start () {
		Color _target = this.GetComponent<Renderer>().material.color;
		_target.a = 0;
		iTween.ColorTo(this.gameObject, _target, _fadeTime);
		Destroy(this.gameObject, _fadeTime+0.1f);
	}

}
