/*
 * Handles ring contact for objects tagged "Snake" or "Start". A snake hit outside a save point
 * costs a try, freezes dragging and blinks the snake body, then snaps the ring back and checks for
 * game over. The start trigger resets to START and eases the ring to the first save point.
 */
using UnityEngine;

public class RemoveLifeOnContact : MonoBehaviour {

	public RingController ringController;
	public GameObject headOfSnake;
	public GameObject bodyOfSnake;
	public float speed;
	public float hitSnakeIndex;
	public bool isEarringGame;
	
	void OnTriggerExit(Collider other){
		if (gameObject.tag == "Snake" && other.tag == "Center"){
			GameObject save = ringController.savePoints[ringController.currentSavePoint];
			ringController.ring.transform.position = save.transform.position;
			ringController.ring.transform.rotation = save.transform.rotation;
		}
	}

	void OnTriggerEnter(Collider other){

		if (other.tag != "Ring") {
			return;
		}

		switch(gameObject.tag)
		{
		case "Snake":
			ringController.mouseCursorOnRing = false;
			// Touches while the ring sits in a save point, or while a hit is still playing out,
			// only ease the ring back and cost no try.
			if (!ringController.ringInSavePoint && ringController.movingAllowed){
				ringController.DecrementAmountOfTries();
				hitSnakeIndex = 0f;  
				headOfSnake.SetActive(false);
				ringController.movingAllowed = false;
				speed = 0.05f;
				// Calls HitSnake at once and then every 0.07 s until it cancels itself.
				InvokeRepeating("HitSnake", 0.0f, 0.07f);
			}  else {
				MoveRingToAllowedArea(ringController.currentSavePoint);
			}
			break;
		case "Start":
			if (other.name == "Up"){
				ringController.mouseCursorOnRing = false;
				ringController.state = RingController.MessageBoxStates.START;
				MoveRingToAllowedArea(0);
			}
			break;
		}
	}

	public void MoveRingToAllowedArea(int index)
	{
		iTween.MoveTo(ringController.ring, iTween.Hash("position", ringController.savePoints[index].transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
	}

	public void HitSnake()
	{
		bodyOfSnake.SetActive(!bodyOfSnake.activeSelf);
		hitSnakeIndex += 1;
	
		// After 30 calls, about 2.1 s, the blinking ends; the body is forced off and the ring
		// moved back, which also sets the HIT state.
		if (hitSnakeIndex >= 30)
		{
			CancelInvoke ("HitSnake");
			headOfSnake.SetActive (true);
			bodyOfSnake.SetActive (false);
			ringController.movingAllowed = true;
			MoveRingToLastCheckpoint ();
			if (!isEarringGame)
			{
				PlayHeadAnimation ();
			}
		}
	}

	public void MoveRingToLastCheckpoint()
	{
		GameObject save = ringController.savePoints[ringController.currentSavePoint];
		ringController.ring.transform.position = save.transform.position;
		ringController.ring.transform.rotation = save.transform.rotation;
		ringController.hitSnake = true;
		ringController.state = RingController.MessageBoxStates.HIT;
		if (ringController.amountOfTries == 0)
		{
			GameOver(); 
		}
	}

	public void GameOver() 
	{
		ringController.state = RingController.MessageBoxStates.GAMEOVER;
		ringController.GameOver();
	} 

    public void PlayHeadAnimation()
	{
		Animation anim = headOfSnake.GetComponent<Animation>();
		// More than two tries left plays the first shock and sleep clips, otherwise the second
		// pair; CompleteOthers starts sleeping after the shock ends.
		if (ringController.amountOfTries > 2) {
			anim.PlayQueued("SnakeHeadShock1", QueueMode.PlayNow);
			anim.PlayQueued("SnakeHeadSleeping2", QueueMode.CompleteOthers);
		} else {
			anim.PlayQueued("SnakeHeadShock2", QueueMode.PlayNow);
			anim.PlayQueued("SnakeHeadSleeping3", QueueMode.CompleteOthers);
		}
	}
}
