/*
 * A tappable board tilts its visual between plus and minus angle degrees, starting on a random
 * side and easing toward the other side after each tap.
 */
using UnityEngine;

public class BoardBehaviour : MonoBehaviour 
{
	public GameObject visual;

	private BaseFallingObjectGameController _controller;
	private int angleTarget;
	private float currentAngle;

	public int angle = 25;
	private int rotationState = 1;

	void Start () 
	{
		int randomStart = Random.Range (0, 2);
		SetRotationState (randomStart == 0 ? -1 : 1);
		_controller = FindObjectOfType<BaseFallingObjectGameController> ();

	}

	private void SetRotationState(int state)
	{
		rotationState = state;
		angleTarget = rotationState * angle;
	}


	void Update () 
	{
		// An angleTarget of 0 means at rest. Each frame closes a twentieth of the gap, so going
		// from 25 to -25 the first step is 2.5 degrees; under one degree it snaps and stops.
		if(angleTarget != 0 && angleTarget != currentAngle)
		{
			float dif = angleTarget - currentAngle;
			currentAngle += dif/20;

			if(Mathf.Abs(dif) < 1)
			{
				currentAngle = angleTarget;
				angleTarget = 0;
			}
		
			visual.transform.rotation = Quaternion.Euler(0,0,currentAngle);
		}
	}

	public void OnMouseDown()
	{
		// Taps only flip the board while the controller reports the game active.
		if(_controller.GameActive)
        {
			SetRotationState (-rotationState);
		}
	}


}
