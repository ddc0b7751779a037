using System.Collections;
using UnityEngine;
using Lornevel;

public class BouncyBallDistraction : MonoBehaviour
{
	public Transform rotationPoint;

	// swinging
	public float swingAngle = 4;
	public float swingSpeed = 1.5f;
	float timeSwinging = 0;

	// graphics
	public SpriteRenderer spriteRenderer;

	// two random points, distance between them for floating height
	// distance between these points for width
	// direction
	public bool rotateWhenFlyingInWave = false;

	public float height = 7;
	public float floor = -4f;
	public float ceiling = 4.5f;
	public float siderange = 4;

	public float minimumWaveSize = 1f;
	public float maximumWaveSize = float.PositiveInfinity;
	public float minimumSidewardsFloatingSpeed = 1f;
	public float maximumSidewardsFloatingSpeed = 5f;
	public float maxSpeedVariation = 0.5f;

	// from side to side
	public bool rotateWhenSidewaysFlyingOff = false;

	public float minSpeedFlyingOff = 10;
	public float maxSpeedFlyingOff = 15;

	// from vertical
	public bool rotateWhenFlyingOffVertical = false;

	public float minSpeedVerticalFlyingOff = 2;
	public float maxSpeedVerticalFlyingOff = 8;


	// from ffs to the top
	public bool rotateWhenFlyingInArc = false;

	public float minArcHeight = -1;
	public float maxArcHeight = 1;

	public float minArcLength = 5; // Takes half the time to reach the top than to fly off
	public float maxArcLength = 10;

	private Vector3 baseScale;

	/// <summary>
	/// Caps maxSpeedVariation so that the base speed range in MovingInWave stays non-empty.
	/// Example: with min 1 and max 5 the cap is 2, so base speed is drawn from at most [1+2, 5-2] =
	/// [3, 3].
	/// </summary>
	void Awake()
	{
		// Speed cant be higher than the half of the delta between max and min floating speed.
		float maxVariation = (maximumSidewardsFloatingSpeed - minimumSidewardsFloatingSpeed) * 0.5f;

		if (maxVariation < maxSpeedVariation)
		{
			maxSpeedVariation = maxVariation;
			Debug.Log("The maxSpeedVariation is bigger than half of the delta between max and minimum sidewards floating speed. Speed is capped to: " + maxVariation);
		}

		baseScale = transform.localScale;
	}

	void Update()
	{
		// swingSpeed scales the phase and not the amplitude, so the sprite always swings between
		// -swingAngle and +swingAngle degrees.
		timeSwinging += Time.deltaTime * swingSpeed;
		rotationPoint.localRotation = Quaternion.Euler(0, 0, swingAngle * Mathf.Sin(timeSwinging));
	}

	public void Scale(float scale)
	{
		transform.localScale = scale * baseScale;
	}

	public void SetLayer(int layer)
	{
		spriteRenderer.sortingOrder = layer;
	}

	public void StartMovingInWave(Vector3 startPosition, int direction)
	{
		StartCoroutine(MovingInWave(startPosition, direction));
	}

	/// <summary>
	/// Runs until the coroutine is stopped, because this loop never recycles the ball itself.
	/// </summary>
	IEnumerator MovingInWave(Vector3 startPosition, int direction)
	{
		transform.position = startPosition;

		// The wave may use only the vertical room left over after height. With the defaults, 4.5 -
		// (-4) - 7 = 1.5, so the size falls between 1 and 1.5.
		float waveSize1 = Random.Range(minimumWaveSize, Mathf.Min(ceiling - floor - height, maximumWaveSize));
		float waveSize2 = Random.Range(minimumWaveSize, Mathf.Min(ceiling - floor - height, maximumWaveSize));

		// Two random sizes give a base size and a breathing amplitude. Example: sizes 1.2 and 1.4
		// give a base of 1.3 with a variation of 0.1, so the size never goes past the larger draw.
		float maxWave = Mathf.Max(waveSize1, waveSize2);
		float waveVariation = Mathf.Abs(waveSize2 - waveSize1) * 0.5f; // max mount we will have to float from the base wave size.
		float baseWaveSize = (waveSize2 + waveSize1) * 0.5f; // Base wavesize, around this one we will animate

		// should give us a middle that will still fit inside the borders
		float middle = Random.Range(floor + maxWave * 0.5f, ceiling - maxWave * 0.5f);
		// Only the local copy is changed; the wave loop adds middle to each y itself.
		startPosition.y = middle;

		// Speed
		float speedVariation = Random.Range(0, maxSpeedVariation);
		// Keeps basespeed plus or minus speedVariation inside the minimum and maximum sidewards
		// speeds.
		float basespeed = Random.Range(minimumSidewardsFloatingSpeed + speedVariation, maximumSidewardsFloatingSpeed - speedVariation);

		// Variation on wavesize		
		float sinusWaveVariationTime = 0;
		float offsetForWaveSize = Random.Range(0, Mathf.PI * 2);

		while (true)
		{
			Vector3 prevPos = transform.position;

			sinusWaveVariationTime += Time.deltaTime * 2.5f;

			float speed = basespeed + Mathf.Sin(sinusWaveVariationTime) * speedVariation;
			Vector3 pos = transform.position;
			// direction is +1 to move rightwards and -1 to move leftwards.
			pos.x += speed * Time.deltaTime * direction;

			float waveSize = baseWaveSize + waveVariation * Mathf.Sin(sinusWaveVariationTime + offsetForWaveSize);

			// Traveling the wave.
			pos.y = middle + waveSize * 0.5f * Mathf.Sin(pos.x);

			transform.position = pos;

			if (rotateWhenFlyingInWave)
			{
				Vector3 dif = pos - prevPos;
				SetRotationBasedOnDirection(dif);
			}
			yield return null;
		}
	}

	public void StartSideWaysFlyingOff(Vector3 startPosition, Vector3 endPosition)
	{
		StartCoroutine(SideWaysFlyingOff(startPosition, endPosition));
	}

	/// <summary>
	/// A random height is chosen for each end so that every pass crosses at a different slope.
	/// </summary>
	IEnumerator SideWaysFlyingOff(Vector3 startPosition, Vector3 endPosition)
	{
		startPosition.y = Random.Range(floor, ceiling);
		endPosition.y = Random.Range(floor, ceiling);

		Vector3 dif = endPosition - startPosition;

		transform.position = startPosition;

		if (rotateWhenSidewaysFlyingOff)
		{
			SetRotationBasedOnDirection(dif);
		}

		float speed = Random.Range(minSpeedFlyingOff, maxSpeedFlyingOff);
		// Travel time is distance over speed. Example: 10 units at 12 per second gives about 0.83
		// seconds.
		float timeForFlying = dif.magnitude / speed;
		float time = 0;

		while (time < timeForFlying)
		{
			time += Time.deltaTime;

			// On the last frame time can be past timeForFlying, but Vector3.Lerp clamps, so the
			// ball ends exactly on endPosition.
			transform.position = Vector3.Lerp(startPosition, endPosition, time / timeForFlying);

			yield return null;
		}

		// Goes back to the pool only after arriving; other running coroutines are not stopped
		// here.
		ObjectPoolExtensions.Recycle(this.gameObject);
	}

	public void StartVerticalFlyingOff(Vector3 startPosition, Vector3 endPosition)
	{
		StartCoroutine(VerticalFlyingOff(startPosition, endPosition));
	}

	IEnumerator VerticalFlyingOff(Vector3 startPosition, Vector3 endPosition)
	{
		startPosition.x = Random.Range(-siderange, siderange);
		endPosition.x = Random.Range(-siderange, siderange);

		Vector3 dif = endPosition - startPosition;

		transform.position = startPosition;

		if (rotateWhenFlyingOffVertical)
		{
			SetRotationBasedOnDirection(dif);
		}

		float speed = Random.Range(minSpeedVerticalFlyingOff, maxSpeedVerticalFlyingOff);
		float timeForFlying = dif.magnitude / speed;
		float time = 0;

		while (time < timeForFlying)
		{
			time += Time.deltaTime;

			transform.position = Vector3.Lerp(startPosition, endPosition, time / timeForFlying);

			yield return null;
		}

		ObjectPoolExtensions.Recycle(this.gameObject);
	}

	public void StartFlyingInArc(Vector3 startPosition)
	{
		StartCoroutine(FlyingInArc(startPosition));
	}

	/// <summary>
	/// time runs from 0 to PI, so sin climbs from bottom up to heightToFlyTo at the halfway point
	/// and comes back down.
	/// </summary>
	IEnumerator FlyingInArc(Vector3 startPosition)
	{
		// Side range
		float startX = Random.Range(-siderange, siderange);
		float endX = Random.Range(-siderange, siderange);

		float bottom = startPosition.y;
		float heightToFlyTo = Random.Range(minArcHeight, maxArcHeight);
		float deltaheight = heightToFlyTo - bottom;

		float lengthAnimation = Random.Range(minArcLength, maxArcLength); // length in seconds
		// The phase speed makes one full arc last lengthAnimation seconds. Example: 5 seconds
		// gives PI/5 radians per second.
		float speed = Mathf.PI / lengthAnimation;

		// use float for the time, doesnt give a shit about how much we did on the first frame.
		float time = 0;

		while (time < Mathf.PI)
		{
			Vector3 prevPos = transform.position;

			time += Time.deltaTime * speed;

			Vector3 pos = transform.position;

			pos.x = Mathf.Lerp(startX,endX, time / Mathf.PI);

			// Traveling the arc.
			pos.y = bottom + deltaheight * Mathf.Sin(time);

			transform.position = pos;

			if (rotateWhenFlyingInArc)
			{
				Vector3 dif = pos - prevPos;
				SetRotationBasedOnDirection(dif);
			}
			yield return null;
		}

		ObjectPoolExtensions.Recycle(this.gameObject);
	}

	/// <summary>
	/// Subtracts 90 degrees so the sprite's up axis points along the direction of travel. A zero
	/// vector gives Atan2 of 0, which is -90 degrees.
	/// </summary>
	private void SetRotationBasedOnDirection(Vector2 direction)
	{
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90);
	}
}
