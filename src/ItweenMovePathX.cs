/*
 * Moves this object along an iTweenPathX curve, where an iTween ValueTo tween drives the
 * normalized position instead of Update. The tween calls OnPosUpdate, which writes myPosition, and
 * Update reads it to place the object, turn it along the curve and optionally spin it about its
 * right axis. Start builds the control points, optionally randomises timing and offset, waits
 * delayedStart seconds and then starts the tween. When the position reaches 1 with bCycle set,
 * Update restarts the tween and clears the spin. CopyTo adds a new component with this one's
 * settings to another object.
 */
using System;
using System.Collections;
using UnityEngine;

public class ItweenMovePathX : MonoBehaviour, IClonableBehaviour
{
	private void OnValidate()
	{
		// Runs in the editor, so a negative delay is clamped to zero.
		this.delayedStart = Mathf.Max(0f, this.delayedStart);
	}

	private IEnumerator Start()
	{
		this.controlPoints = iTween.PathControlPointGenerator(this.itemPath.nodes.ToArray());
		if (this.bRandomise)
		{
			this.myPosition = UnityEngine.Random.value;
			this.pathTime += (float)UnityEngine.Random.Range(-10, 60);
			this.pathOffset += new Vector3((float)UnityEngine.Random.Range(-1, 1), (float)UnityEngine.Random.Range(-1, 1), (float)UnityEngine.Random.Range(-1, 1));
		}
		// With no delay the tween starts in this frame. Until then Update holds the object at its
		// initial or randomised position.
		if (this.delayedStart > 0f)
		{
			yield return new WaitForSeconds(this.delayedStart);
		}
		this.StartPosTween();
		yield break;
	}

	private void Update()
	{
		if (this.myPosition < 1f)
		{
			base.transform.position = iTween.Interp(this.controlPoints, this.myPosition);
			base.transform.position += this.pathOffset;
			// It aims at a point lookatOffset further along the curve, so it faces its direction
			// of travel. rotation is readonly with no initialiser, so it stays 0 and the up vector
			// is plain Vector3.up.
			base.transform.LookAt(iTween.Interp(this.controlPoints, this.myPosition + this.lookatOffset), Quaternion.Euler(this.rotation, 0f, 0f) * Vector3.up);
			if (this.rotate)
			{
				// LookAt resets the orientation each frame, so the whole accumulated angle is
				// applied again each frame rather than added to the last frame's.
				base.transform.RotateAround(base.transform.position, base.transform.right, this.currenRotation);
				// The increment is per frame, not per second. With speed 2 it adds 2° each frame,
				// and with Accelerate after about one second it adds about 3°.
				this.currenRotation += this.speed + (this.Accelerate ? this.acceleration : 0f);
				if (this.Accelerate)
				{
					this.acceleration += Time.deltaTime;
				}
			}
		}
		else if (this.myPosition >= 1f && this.bCycle)
		{
			// StartPosTween sets myPosition to 0 first, so the moving branch resumes on the next
			// frame.
			this.StartPosTween();
			this.acceleration = 0f;
			this.currenRotation = 0f;
		}
	}

	private void StartPosTween()
	{
		iTween.EaseType easeType = iTween.EaseType.linear;
		if (this.Accelerate)
		{
			// easeInQuad makes the object start slowly and speed up along the path.
			easeType = iTween.EaseType.easeInQuad;
		}
		this.myPosition = 0f;
		// Tweens a value from 0 to 1 over pathTime seconds and sends each step to OnPosUpdate on
		// this object.
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			iTweenX.from,
			0f,
			iTweenX.to,
			1f,
			"time",
			this.pathTime,
			iTweenX.easeType,
			easeType,
			iTweenX.onUpdate,
			"OnPosUpdate"
		}));
	}

	private void OnPosUpdate(float value)
	{
		this.myPosition = value;
	}

	private void ToStartPos()
	{
		if (this.bCycle)
		{
			// This moves the object along the named path itself, with the main camera as look
			// target, and loops by calling ToStartPos again when the tween completes while bCycle
			// holds.
			iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
			{
				"path",
				iTweenPath.GetPath(this.PathName),
				"time",
				this.pathTime,
				iTweenX.easeType,
				iTween.EaseType.linear,
				"looktarget",
				Camera.main.transform,
				iTweenX.onComplete,
				"ToStartPos"
			}));
		}
	}

	/// <summary>
	/// delayedStart and lookatOffset are not copied, so the copy keeps their defaults.
	/// </summary>
	public MonoBehaviour CopyTo(GameObject obj)
	{
		ItweenMovePathX itweenMovePathX = obj.AddComponent<ItweenMovePathX>();
		itweenMovePathX.PathName = this.PathName;
		itweenMovePathX.itemPath = this.itemPath;
		itweenMovePathX.pathTime = this.pathTime;
		itweenMovePathX.pathOffset = this.pathOffset;
		itweenMovePathX.bCycle = this.bCycle;
		itweenMovePathX.bRandomise = this.bRandomise;
		itweenMovePathX.Accelerate = this.Accelerate;
		itweenMovePathX.rotate = this.rotate;
		itweenMovePathX.speed = this.speed;
		return itweenMovePathX;
	}

	public string PathName;

	public iTweenPathX itemPath;

	public float pathTime = 100f;

	public Vector3 pathOffset = new Vector3(0f, 0f, 0f);

	public bool bCycle = true;

	public bool bRandomise;

	public bool Accelerate;

	public bool rotate;

	public float speed = 2f;

	public float delayedStart;

	public float lookatOffset = 0.0001f;

	private readonly float rotation;

	private float myPosition;

	private float currenRotation;

	private float acceleration;

	private Vector3[] controlPoints;
}
