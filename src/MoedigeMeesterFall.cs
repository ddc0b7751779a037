/*
 * Makes a dropped object tumble: random drift, 0.01 of gravity subtracted per frame, spin that
 * scales with sideways speed, and removal after _removeAfter seconds.
 */
using UnityEngine;

public class MoedigeMeesterFall : MonoBehaviour {
	
	public float _removeAfter = 3f;
	private readonly float _gravity = -0.01f;
	private Vector2 _fallSpeed = new Vector2(0.1f, 0.1f);
	
	// Use this for initialization
	void Start () {
		Destroy(this.gameObject, _removeAfter);
		_fallSpeed = new Vector2(Random.Range(-0.05f,0.05f), Random.Range(0.05f,0.1f));
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(_fallSpeed.x,_fallSpeed.y,0f)*Time.deltaTime);
		transform.Rotate(Vector3.forward * _fallSpeed.x*4000 * Time.deltaTime);
		_fallSpeed.y += _gravity;
	}
}
