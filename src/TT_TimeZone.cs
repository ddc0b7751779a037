/*
 * On Start, freezes the heroes and breaks the rocks whose flat distance from the zone is under
 * fixed radii. It then shakes the screen harder the more it hit.
 */
using UnityEngine;

public class TT_TimeZone : MonoBehaviour 
{
	public static readonly float HeroRange = 2.5f;
	public static readonly float objectRange = 3.75f ;
	public static readonly float heroFreezeTime = 100000f;

	TT_Hero[] heroes;

	public bool IsOccupied { get; set; }

	void Start()
	{
		// Starts at 1 and gains 1 per hit; two frozen heroes and one broken rock give 4, so the
		// shake intensity is 0.8.
		var shakeAmount = 1f;
		heroes = FindObjectsOfType<TT_Hero>();
		foreach (var hero in heroes)
		{
			var position = hero.transform.position;
			// Flattened to the zone's height; the check is strict, so a hero exactly at 2.5 is not
			// frozen.
			position.y = transform.position.y;
			var distanceSquared = (transform.position - position).sqrMagnitude;
			if (distanceSquared < (HeroRange * HeroRange))
			{
				hero.Freeze();
				shakeAmount++;
			}
		}

		var breakables = FindObjectsOfType<TT_BreakableRock>();
		foreach (var breakable in breakables)
		{
			var position = breakable.transform.position;
			position.y = transform.position.y;
			var distanceSquared = (transform.position - position).sqrMagnitude;
			if (distanceSquared < (objectRange * objectRange))
			{
				// Passing false skips the rock's own shake; the zone's single shake below counts
				// it instead.
				breakable.Break(false);
				shakeAmount++;
			}
		}

		TT_Controller.Instance.screenShake.Shake(0.2f * shakeAmount, 5, 10f);
	}
}
