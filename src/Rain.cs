using UnityEngine;
using System.Collections;
using Lornevel;

/// <summary>
/// Follows the player with rain cylinders and particles and washes out the camera colours through a
/// SaturateEffect it adds to the player camera.
/// </summary>
public class Rain : MonoBehaviour
{
	public GameObject cylinders;
	public GameObject particles;

	private SaturateEffect se;

	[Range(0, 5)]
	public float saturation = 1.0f;
	private Vector3 yoffset = Vector3.down * 1.0f;
	private float rotateSpeed = 10.0f;

	ParticleSystem rainParticles;

	// Use this for initialization
	IEnumerator Start ()
	{
		rainParticles = particles.GetComponent<ParticleSystem> ();
		// The player camera only exists once a player does, so the effect is added after waiting
		// for it.
		while(!GameController.Instance.HasPlayer)
		{
			yield return null;
		}
		if (se == null) 
		{	
			se = GameController.Instance.PlayerCamera.gameObject.AddComponent<SaturateEffect> ();
		}
		se.saturation = saturation;
	}
	
	void LateUpdate()
	{
		if (!GameController.Instance.HasPlayer) 
		{
			return;
		}

		//Rain cylinders position
		cylinders.transform.position = GameController.Instance.PlayerCamera.transform.position + yoffset;

		Vector3 playerPos = GameController.Instance.Player.transform.position;
		// Measured before the particles are moved, so this is the player's movement since the last
		// frame.
		Vector3 deltaPos = playerPos - particles.transform.position;
		particles.transform.position = playerPos;

		// rotate rain to match player's movement
		if (deltaPos.sqrMagnitude > 0) 
		{	// this move-check keeps the rain from twitching when the player doesn't move
			// Only the x component turns the cylinders, so moving along z or y never rotates the
			// rain.
			cylinders.transform.Rotate(Vector3.up,  deltaPos.x * rotateSpeed, Space.Self);
		}
	}

	void OnEnable()
	{
		if (se != null)
		{
			se.enabled = true;
		}
	}

	void OnDisable()
	{
		// Turns the added effect off when disabled; OnEnable turns it back on for reuse.
		if (se != null)
		{
			se.enabled = false;
		}
	}

	void OnDestroy()
	{
		if (se != null)
		{
			Destroy(se);
		}
	}

	public void Stop (float time) 
	{
		StartCoroutine(DoStop(time));
	}
	IEnumerator DoStop(float time)
	{
		// Starting values are captured so they can be put back after the fade, leaving the object
		// ready to be reused at full strength.
		float startSaturation = saturation;
		Vector3 startScaleRain = cylinders.transform.localScale;
		Vector3 wantedScale = startScaleRain;
		float startSpawnRateRain = rainParticles.emission.rateOverTimeMultiplier;

		wantedScale.y = 0;


		float passedTime = 0.0f;
		while (passedTime < time)
		{
			passedTime += Time.deltaTime;
			// With time at zero or below the loop never runs and the reset happens at once; the
			// last step can overshoot past 1.
			float t = passedTime / time;

			// Fades towards saturation 1 while the cylinders flatten and emission drops to 0.
			se.saturation = Mathf.Lerp(startSaturation, 1f, t);
			cylinders.transform.localScale = Vector3.Lerp(startScaleRain, wantedScale, t);

			SetRainRate(Mathf.Lerp(startSpawnRateRain, 0, t));

			yield return null;
		}
		se.saturation = startSaturation;
		cylinders.transform.localScale = startScaleRain;
		SetRainRate(startSpawnRateRain);

		// Values are restored before hiding, so the rain only looks stopped because the object is
		// inactive.
		this.gameObject.SetActive(false);

		yield break;
	}

	////// HELPER METHODS ///////
	void SetRainRate(float rate)
	{
		// lame workaround for the fact that we can't directly tweak the startSpawnRate value, even for our own pseudo-instances
		var em = rainParticles.emission;
		// The emission module and its curve are structs, so the curve is changed on a copy and
		// assigned back.
		var rot = em.rateOverTime;
		rot.constant = rate;
		em.rateOverTime = rot;
	}

}
