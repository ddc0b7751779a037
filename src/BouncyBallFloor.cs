/*
 * Ends the game when an object with a BouncyBall component collides with this object.
 */
using UnityEngine;
using Lornevel;

public class BouncyBallFloor : MonoBehaviour
{
	public DeVallendeVoetbalController controller;

	void OnCollisionEnter2D(Collision2D other)
	{
		BouncyBall bal = other.gameObject.GetComponent<BouncyBall>();
		if (bal != null)
		{
			controller.GameOver();
		}
	}
}
