/*
 * Moves a ball from one field to another along a curved jump, or spins it in place when idle.
 * Clicking a ball lets the human player select its field. On landing, the ball hands itself to the
 * target field and tells that field to convert its neighbours.
 */
using UnityEngine;

public class StrategyBallsBall : MonoBehaviour {

	public GameObject startObject;
	public GameObject endObject;

	public float timer;

	public AnimationCurve bally;

	public float jumpSpeed;

	public bool jump;

	StrategyBallsDominationGame gameScript;

	public GameObject ballField;

	void Start () {
		GameObject manager = GameObject.Find("game"); 
		if(manager != null){
			gameScript = manager.GetComponent<StrategyBallsDominationGame>();
		}
	}

	void Update () {
		if(jump){
			BallJump();
		}else{
			RotateBall();
		}	
	}

	void BallJump(){
		if(timer < 1){			
			// The timer runs from 0 to 1 across the jump; with jumpSpeed 5 the jump lasts about
			// 0.2 seconds, and the curve value lifts the ball above the straight path.
			timer = timer + (jumpSpeed * Time.deltaTime);			
			float height = bally.Evaluate(timer);
			Vector3 newPos = Vector3.Lerp(startObject.transform.position,endObject.transform.position, timer);
			newPos.y = newPos.y + height;
			// Adds 0.85, the same resting height that fields use when they spawn balls.
			newPos.y = newPos.y + 0.85f;
			transform.position = newPos;
		}else{
			//jump ended here
			Vector3 newPos = endObject.transform.position;
			newPos.y = newPos.y + 0.85f;
			transform.position = newPos;
			jump = false;
			// Resetting the timer to 0 also makes the ball clickable again, since OnMouseUp
			// requires timer == 0.
			timer = 0;		
			endObject.GetComponent<StrategyballsDominationField>().fieldObject = gameObject;	
			endObject.GetComponent<StrategyballsDominationField>().Change();
			startObject = null;
			endObject= null;
		}
	}

	void RotateBall(){
		transform.Rotate(0, 250 * Time.deltaTime, 0);
	}

	void OnMouseUp(){			
		// Only balls on Red fields respond, and only during turn 1.
		if(!gameScript.IsGameOver && !gameScript.IsSuspended && gameScript.turn == 1 && ballField.tag == "Red" && timer == 0){
			gameScript.selectedField = ballField;
			ballField.GetComponent<StrategyballsDominationField>().DestroySelected();
			ballField.GetComponent<StrategyballsDominationField>().CreateSelected();
		}
	}
}
