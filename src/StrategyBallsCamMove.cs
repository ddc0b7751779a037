/*
 * Keeps the camera aimed at its target every frame and moves it with W, S, A or D, one key at a
 * time, at 3 units per second along its own axes.
 */
using UnityEngine;

public class StrategyBallsCamMove : MonoBehaviour {
	public Transform tar;
	
	void Update () {		
		transform.LookAt (tar);
		Vector3 v = transform.localEulerAngles;
		v.Set(0 ,transform.localEulerAngles.y, 0);
    
		//Test Movement
		if(Input.GetKey(KeyCode.W)){
			transform.Translate(new Vector3(0, 0, -3 * Time.deltaTime));
		}else if(Input.GetKey(KeyCode.S)){
			transform.Translate(new Vector3(0, 0, 3 * Time.deltaTime));
		}else if(Input.GetKey(KeyCode.A)){
			transform.Translate(new Vector3(3 * Time.deltaTime, 0, 0));
		}else if(Input.GetKey(KeyCode.D)){
			transform.Translate(new Vector3(-3 * Time.deltaTime, 0, 0));
		}
        
	}
}
