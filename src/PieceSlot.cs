/*
 * One cell that holds a pipe piece, either in the grid or in the queue. Clicks, hover and finished
 * traversals are forwarded to GridController, but only for slots placed in the grid. SetPiece and
 * SetPieceFromQueue clone a piece into the slot, and TryStartFluid starts flow through it.
 * AnimateDestroy lifts the piece and then hands over to AnimateFall, which drops it away.
 */
using System;
using Lornevel;
using UnityEngine;
using Random = UnityEngine.Random;

public class PieceSlot : MonoBehaviour
{
	public GridController GridController { get; set; }

	private bool _inGrid;
	public int X { get; private set; }
	public int Z { get; private set; }

	public bool isDestroying;
	private Vector3 _defaultScale;
	private static readonly float MouseOverScaleMultiplier = 1.05f;
	private static readonly float MouseOverJiggleSpeed = 32f;

	public BasePipePiece MyPiece { get; set; }
	public bool IsEmpty { get { return MyPiece == null; } }
	public bool IsStartNode { get { return !IsEmpty && MyPiece.isStartNode; } }
	public bool IsEndNode { get { return !IsEmpty && MyPiece.isEndNode; } }
	public bool IsInQueue { get { return !IsEmpty && MyPiece.isInQueue; } }

	public bool HasFluid { get; set; }

	public void SetPiece(BasePipePiece piece)
	{
		var instance = Instantiate(piece);
		instance.transform.parent = transform;
		instance.transform.position = transform.position;
		instance.transform.rotation = Quaternion.identity;
		// The rest scale comes from the source piece and is restored after hover ends.
		_defaultScale = piece.transform.localScale;

		instance.Slot = this;

		MyPiece = instance;
	}

	public void SetPieceFromQueue(BasePipePiece piece)
	{
		var instance = Instantiate(piece);
		instance.transform.parent = transform;
		// The clone starts where the queued piece is and tweens onto the slot over 0.2 seconds.
		instance.transform.position = piece.transform.position;
		iTween.MoveTo(instance.gameObject, iTween.Hash("position", transform.position, "time", .2f, "easeType", iTween.EaseType.easeInOutCubic));
		instance.transform.rotation = Quaternion.identity;
		_defaultScale = piece.transform.localScale;

		instance.Slot = this;

		MyPiece = instance;
	}

	public bool TryStartFluid(ConnectionLeiding entryPoint)
	{
		if (!MyPiece)
		{
			return false;
		}

		// Flow is refused while this slot's destroy animation is running.
		if(GridController.destroyingPiece && isDestroying)
		{
			return false;
		}
		
		return MyPiece.TryStartPipe(entryPoint);
	}
	
	public void ForceStart()
	{
		// A forced start enters at the a end of the piece's first traversal.
		var t = MyPiece.traversals[0];
		MyPiece.TryStartPipe(t.a);
	}

	internal void SetCoordinates(int x, int z)
	{
		// Only slots given coordinates react to clicks and hover; slots without them stay out of
		// the grid.
		_inGrid = true;
		X = x;
		Z = z;
	}

	public void OnMouseDown()
	{
		if (!IsInQueue && _inGrid)
		{
			GridController.OnPieceClicked(gameObject);
		}
	}

	public void OnMouseOver()
	{
		if (IsInQueue)
		{
			return;
		}

		if (_inGrid)
		{
			GridController.MouseOver(GetComponent<PieceSlot>());
		}

		if (!IsEmpty && !HasFluid)
		{
			MyPiece.transform.localScale = _defaultScale * MouseOverScaleMultiplier;
			// Sin yields -1 to 1, so the piece wobbles by up to one degree around Y.
			MyPiece.transform.eulerAngles = new Vector3(0, Mathf.Sin(Time.time * MouseOverJiggleSpeed), 0);
		}
	}

	public void OnMouseExit()
	{
		if (!IsInQueue && !IsEmpty)
		{
			MyPiece.transform.localScale = _defaultScale;
		}
	}

	public void OnTraversalDone(ConnectionLeiding c)
	{
		GridController.TraversalDone(this, c);
	}

	public void AnimateDestroy()
	{
		// The flag is set even for an empty slot, so TryStartFluid refuses flow here until
		// AnimateFall clears it.
		isDestroying = true;
		
		if(IsEmpty)
		{
			return;
		}
		
		var obj = new GameObject();
		obj.transform.position = transform.position;
		obj.transform.parent = transform;
		MyPiece.transform.parent = obj.transform;

		// The target is the piece's position plus 2 up and 0.5 along z, reached in a sixth of
		// PieceDestroyTime. A slow quarter-turn of 0.4 runs over the full time. AnimateFall
		// follows when the rise completes.
		iTween.MoveTo(obj, iTween.Hash("position", MyPiece.transform.position - new Vector3(0, -2, -.5f), "time", GridController.PieceDestroyTime / 6, "easeType", iTween.EaseType.easeOutCubic, "onComplete", "AnimateFall", "onCompleteTarget", this.gameObject, "onCompleteParams", obj));
		iTween.RotateBy(obj, iTween.Hash("amount", new Vector3(0, 0.4f, 0), "time", GridController.PieceDestroyTime, "easeType", iTween.EaseType.linear));
	}

	public void AnimateFall(GameObject obj)
	{
		iTween.MoveTo(obj, iTween.Hash("position", MyPiece.transform.position - new Vector3(0, 0, 8), "time", GridController.PieceDestroyTime, "easeType", iTween.EaseType.easeInCubic, "onComplete", "Reparent", "onCompleteTarget", this.gameObject, "onCompleteParams", obj));
		// Clearing here lets the slot take fluid again while the piece is still falling.
		isDestroying = false;
	}
}
