/*
 * Makes each child bone of intestineBones pulse in height on a sine wave offset by its index, and
 * damps the pulse as the telepolser comes near.
 */
using UnityEngine;

public class MovingIntestine : MonoBehaviour {

	public Transform intestineBones;
	public Transform telepolser;
	public Vector2 intestineScaleRange = Vector2.one;
	public float speed = 1f;
	public float delayBetweenBones = 0.13777f;
	public float SquaredDistanceFromTelepolserToBeNormal = 1f;
	public float SquaredDistanceFromTelepolserToBeAffectedByTelepolser = 5f;
	void Update () {

		for (int i = 0, max = intestineBones.childCount; i < max; i++)
		{
			float scale = Mathf.Lerp(intestineScaleRange.x, intestineScaleRange.y, Mathf.Sin(Time.time * speed + i * delayBetweenBones) * 0.5f + 0.5f);

			Transform boneTransform = intestineBones.GetChild(i);

			// Converting to Vector2 drops z, so only the x/y distance counts.
			Vector2 difference = telepolser.position - boneTransform.position;
			float squaredDistance = difference.sqrMagnitude;
			// Lerp clamps t, so bones inside the "normal" squared distance stay at scale 1 and
			// bones beyond the "affected" one pulse fully. With 1 and 5, a squared distance of 3
			// gives 0.5, which is halfway between 1 and the pulse.
			float squaredDistanceNormalized = (squaredDistance - SquaredDistanceFromTelepolserToBeNormal) / (SquaredDistanceFromTelepolserToBeAffectedByTelepolser - (SquaredDistanceFromTelepolserToBeNormal));
			scale = Mathf.Lerp(1, scale, squaredDistanceNormalized);
			intestineBones.GetChild(i).localScale = new Vector3(1, scale, 1);
		}
	}
}
