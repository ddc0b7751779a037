/*
 * Each time the component is enabled it rolls whether the ball is special, switching sprites and
 * setting the ball's score, so a reused ball rolls again.
 */
using UnityEngine;
using Lornevel;

[RequireComponent(typeof(BouncyBall))]
public class SpecialFootball : MonoBehaviour
{
	public BouncyBall ball;
	public SpriteRenderer normalBallSprite;
	public SpriteRenderer specialBallSprite;

	public int normalScore = 8;
	public int specialScore = 15;

	public float chanceOnSpecial = 0.2f;

	void OnEnable()
	{
		if (IsBallSpecial())
		{
			normalBallSprite.enabled = false;
			specialBallSprite.enabled = true;

			ball.score = specialScore;
		}
		else
		{
			normalBallSprite.enabled = true;
			specialBallSprite.enabled = false;

			ball.score = normalScore;
		}
	}

	bool IsBallSpecial()
	{
		// With the default 0.2, about one ball in five is special.
		return Random.Range(0.0f, 1.0f) < chanceOnSpecial;
	}
}
