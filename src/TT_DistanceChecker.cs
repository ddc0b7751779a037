/*
 * Static range queries. One finds the nearest component of type T among the colliders in a sphere,
 * another among all active objects of that type. TargetInRange compares the flat squared distance
 * with range squared. Distances stay squared so no square roots are needed, and the optional
 * isValid filter skips candidates.
 */
using UnityEngine;

internal static class TT_DistanceChecker
{
	public static T ScanForClosestTarget<T>(Transform transform, float radius, System.Func<T,bool> isValid = null) where T : MonoBehaviour
	{
		var colliders = Physics.OverlapSphere(transform.position, radius);
		T closest = null;
		var closestDistance = 0f;

		foreach (var detectedObject in colliders)
		{
			// GetComponentInParent lets a child collider count for its owner; an owner with
			// several colliders is checked once per collider, and only a closer distance replaces
			// the current best.
			var enemy = detectedObject.GetComponentInParent<T>();
			if (enemy != null)
			{
				if (isValid == null || isValid(enemy))
				{
					var toTarget = transform.position - enemy.transform.position;
					// Height is zeroed, so only the XZ distance decides.
					toTarget.y = 0f;
					var distance = toTarget.sqrMagnitude;
				
					if (closest != null)
					{
						if (distance < closestDistance)
						{
							closest = enemy;
							closestDistance = distance;
						}
					}
					else
					{
						closest = enemy;
						closestDistance = distance;
					}
				}
			}
		}

		return closest;
	}

	public static T ScanForClosestTarget<T>(Transform transform, System.Func<T, bool> isValid = null) where T : MonoBehaviour
	{
		var targets = Object.FindObjectsOfType<T>();
		T closest = null;

		foreach (var target in targets)
		{
			if (isValid == null || isValid(target))
			{
				if (closest != null)
				{
					// Unlike the sphere version, height is kept in this distance and the current
					// best's distance is recomputed for each candidate.
					var closestDistance = (transform.position - closest.transform.position).sqrMagnitude;
					var distance = (transform.position - target.transform.position).sqrMagnitude;

					if (distance < closestDistance)
					{
						closest = target;
					}
				}
				else
				{
					closest = target;
				}
			}
		}

		return closest;
	}

	public static bool TargetInRange (Transform transform, Transform target, float range)
    {
        return TargetInRange(transform, target.position, range);
    }

    public static bool TargetInRange(Transform transform, Vector3 target, float range)
    {
        var toTarget = transform.position - target;
        toTarget.y = 0f;
        var distance = toTarget.sqrMagnitude;
		// The edge counts: with range 2, a flat distance of exactly 2 (squared 4) is in range.
		return distance <= (range * range);
    }
}
