/*
 * Drives a two-point LineRenderer through three states, each a coroutine held in _updateLaser.
 * Aiming fades the line in toward a fixed target, stopping fades it out, and firing fades it out
 * while the line narrows from its widest. Every public entry cancels the running coroutine first,
 * so only one state animates at a time. Each frame the start point is re-anchored to laserSource.
 * The aim coroutine loops until StopLaser or FireLaser replaces it.
 */
using UnityEngine;
using System.Collections;

public class TT_LaserBeam : MonoBehaviour 
{
	public Transform laserSource;
	public Color _laserColor = Color.red;
	public float _standardWith = 0.1f;
	public float _maxWidth = 1.0f;
	public float _fadeOutTime = 0.25f;
	
	LineRenderer _lineRenderer;
	Coroutine _updateLaser;

	public bool CurrentlyAiming { get; private set; }

	public void Awake () {
		_lineRenderer = GetComponent<LineRenderer>();
	}

	public void StartAiming(Vector3 target, float time)
	{
		CancelLaserUpdate();
		_updateLaser = StartCoroutine(DoAim(target, time));
	}

	/// <summary>
	/// Alpha ramps up quadratically: with aimTime 1, alpha is 0.25 after 0.5 s and reaches full at
	/// 1 s, where it holds because time is clamped.
	/// </summary>
	public IEnumerator DoAim(Vector3 target, float aimTime)
	{
		CurrentlyAiming = true;
		_lineRenderer.enabled = true;
		_lineRenderer.widthMultiplier = _standardWith;
		_lineRenderer.SetPosition(1, target);

		var time = 0f;

		while (true)
		{
			UpdateSourcePosition();
			time = Mathf.Clamp(time, 0f, aimTime);
			var t = time / aimTime;
			t *= t;
			SetColor(_laserColor, t);
			// Uses Unity's Time.deltaTime, not TT_Time.
			time += Time.deltaTime;
			yield return null;
		}
	}

	public void StopLaser()
	{
		CurrentlyAiming = false;
		CancelLaserUpdate();
		_updateLaser = StartCoroutine(DoStopLaser());
	}

	IEnumerator DoStopLaser()
	{
		// Fades down from full alpha: with a 0.25 s fade, after 0.125 s t is 0.5 and alpha is
		// 0.25.
		var time = _fadeOutTime;
		while (time >= 0f)
		{
			UpdateSourcePosition();
			var t = time / _fadeOutTime;
			t *= t;
			SetColor(_laserColor, t);
			time -= Time.deltaTime;
			yield return null;
		}
		_lineRenderer.enabled = false;
		_updateLaser = null;
	}

	public void FireLaser()
	{
		CurrentlyAiming = false;
		CancelLaserUpdate();
		_updateLaser = StartCoroutine(DoFireLaser());
	}

	IEnumerator DoFireLaser()
	{
		var time = _fadeOutTime;
		while (time >= 0f)
		{
			UpdateSourcePosition();
			var t = time / _fadeOutTime;
			t *= t;
			SetColor(_laserColor, t);
			time -= Time.deltaTime;
			// Width follows the same t, so the line starts the fade at _maxWidth and narrows
			// toward _standardWith as it fades.
			_lineRenderer.widthMultiplier = Mathf.Lerp(_standardWith, _maxWidth, t);
			yield return null;
		}
		_lineRenderer.enabled = false;
		_updateLaser = null;
	}

	void SetColor(Color color, float alpha)
	{
		color.a *= alpha;
		// Renderer.material is this renderer's own instance, so the colour change stays on this
		// laser.
		_lineRenderer.material.color = color;
	}

	void UpdateSourcePosition()
	{
		_lineRenderer.SetPosition(0, laserSource.position);
	}

	void CancelLaserUpdate()
	{
		// Does nothing when no coroutine is running.
		if (_updateLaser != null)
		{
			StopCoroutine(_updateLaser);
			_updateLaser = null;
		}
	}
}
