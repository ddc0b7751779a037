/*
 * A clickable arrow that bobs its visual while enabled and, on click, asks the platform controller
 * to go up or down. Jump queues a 0.1-unit local rise and a return delayed by the same 0.4 s. The
 * return's completion calls Jump again, so the bob repeats every 0.8 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Collider))]
public class KeyRoomPlatformArrowController : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	private void Start()
	{
		this.startpos = this.arrowVisual.transform.localPosition;
		this.targetpos = this.startpos + new Vector3(0f, 0.1f, 0f);
	}

	public void Jump()
	{
		// When the component is disabled, the next completion call does nothing and the loop ends.
		// OnEnable starts it again.
		if (base.enabled)
		{
			iTween.MoveTo(this.arrowVisual, iTween.Hash(new object[]
			{
				"position",
				this.targetpos,
				"time",
				KeyRoomPlatformArrowController.jumpTime,
				"easetype",
				"easeInCubic",
				"islocal",
				true
			}));
			// The delay equal to jumpTime makes the descent begin as the rise ends.
			iTween.MoveTo(this.arrowVisual, iTween.Hash(new object[]
			{
				"position",
				this.startpos,
				"time",
				KeyRoomPlatformArrowController.jumpTime,
				"delay",
				KeyRoomPlatformArrowController.jumpTime,
				"easetype",
				"easeOutCubic",
				"oncomplete",
				"Jump",
				"oncompletetarget",
				base.gameObject,
				"islocal",
				true
			}));
		}
	}

	private void OnClick()
	{
		if (this.goUp)
		{
			this.controller.GoUp();
		}
		else if (!this.goUp)
		{
			this.controller.GoDown();
		}
	}

	private void OnHover(bool isOver)
	{
		if (isOver && !this.up)
		{
			this.up = true;
		}
		else if (!isOver && this.up)
		{
			this.up = false;
		}
	}

	private void OnEnable()
	{
		this.Jump();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		this.OnClick();
		eventData.Use();
	}

	public GameObject arrowVisual;

	public KeyRoomPlatformController controller;

	private static readonly float jumpTime = 0.4f;

	private bool up;

	private Vector3 startpos = Vector3.zero;

	private Vector3 targetpos = Vector3.zero;

	public bool goUp = true;
}
