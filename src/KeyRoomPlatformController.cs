/*
 * Runs the key-room platform as a small state machine with _isUp and isDown, where both false
 * means at rest. From rest, GoUp raises the platform to the roots and GoDown then returns it. From
 * rest, GoDown descends to the dressing room, and GoUp from there brings it back. Steps are
 * chained with Invoke, timed by clip lengths: descend, then WaitForPlatformToDrop, then
 * ActivateCustomisation. On the way back: DeactivateCustomisation, then ReturnedToStartingPoint,
 * which clears both flags and gives control back. The arrows show only while the player is inside
 * the trigger and the platform is not down.
 */
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class KeyRoomPlatformController : MonoBehaviour
{
	public bool uiIsReady { get; set; }

	public Animation UIAnimation { get; set; }

	public bool playUI { get; set; }

	public bool isDown { get; set; }

	private void Start()
	{
		this._triggerAnimation = this.AnimationObject.GetComponent<Animation>();
		this.arrows.SetActive(false);
		this.customisationRoom.SetActive(false);
		this.uiIsReady = false;
		this.isDown = false;
		if (this.UIObject != null)
		{
			this.UIAnimation = this.UIObject.GetComponent<Animation>();
		}
		this.UIObject.SetActive(false);
	}

	private void ReturnedToStartingPoint()
	{
		// Clearing both flags puts the platform back at rest, so either arrow works again.
		this._isUp = (this.isDown = false);
		MonoSingleton<GameController>.Instance.PlayerController.Resume();
		MonoSingleton<UIController>.Instance.ShowHUD();
	}

	public void OnTriggerEnter(Collider other)
	{
		if (!this.isDown && other.gameObject == MonoSingleton<GameController>.Instance.Player)
		{
			this.arrows.SetActive(true);
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject == MonoSingleton<GameController>.Instance.Player)
		{
			this.arrows.SetActive(false);
		}
	}

	public void GoUp()
	{
		if (!MonoSingleton<GameController>.Instance.HasPlayer)
		{
			return;
		}
		if (MonoSingleton<GameController>.Instance.PlayerController.IsIdle)
		{
			// From rest: the flag is set before the clip plays, so repeated clicks during the
			// raise fall through.
			if (!this._isUp && !this.isDown)
			{
				this._isUp = true;
				MonoSingleton<GameController>.Instance.PlayerController.Suspend(0f, true, base.transform);
				this._triggerAnimation.Play(this.raiseToRoots.name);
				return;
			}
			// Down means the dressing room. The return waits until the descent clip has finished,
			// then plays the UI in-clip and calls DeactivateCustomisation after its length.
			if (this.isDown && !this._triggerAnimation.isPlaying)
			{
				this.UIObject.SetActive(true);
				this.UIAnimation.PlayQueued(this.inAnimation.name);
				MonoSingleton<UIController>.Instance.OneShot(this.inAnimationSound);
				base.Invoke("DeactivateCustomisation", this.inAnimation.length);
			}
		}
	}

	public void GoDown()
	{
		if (!MonoSingleton<GameController>.Instance.PlayerController.CharacterController.enabled)
		{
			return;
		}
		if (!MonoSingleton<GameController>.Instance.HasPlayer)
		{
			return;
		}
		if (MonoSingleton<GameController>.Instance.PlayerController.IsIdle)
		{
			if (!this._isUp && !this.isDown)
			{
				this.isDown = true;
				MonoSingleton<UIController>.Instance.HideHUD();
				MonoSingleton<GameController>.Instance.PlayerController.Suspend(0f, true, base.transform);
				this._triggerAnimation.Play(this.descendToDressing.name);
				MonoSingleton<UIController>.Instance.OneShot(this.openSound);
				this.PlayerCamera.GetComponent<SPPlayerCamera>().enabled = false;
				// Fires 0.4 s before the descent clip ends: a 3 s clip calls WaitForPlatformToDrop
				// at 2.6 s.
				base.Invoke("WaitForPlatformToDrop", this.descendToDressing.length - 0.4f);
				return;
			}
			// From the roots: waits for the raise clip to finish, then returns and clears the
			// flags after the return clip's length.
			if (this._isUp && !this._triggerAnimation.isPlaying)
			{
				this._triggerAnimation.Play(this.returnFromRoots.name);
				base.Invoke("ReturnedToStartingPoint", this.returnFromRoots.length);
			}
		}
	}

	private void ActivateCustomisation()
	{
		MonoSingleton<GameController>.Instance.PlayerController.WalkTo(this.platformTransform.position);
		// Walks the player to the platform and sets its position and rotation directly, so it
		// stands exactly on the platform.
		MonoSingleton<GameController>.Instance.Player.gameObject.transform.position = this.platformTransform.position;
		MonoSingleton<GameController>.Instance.Player.gameObject.transform.rotation = this.platformTransform.rotation;
		this.UIAnimation.PlayQueued(this.idleAnimation.name);
		// Saved before the camera is overwritten so DeactivateCustomisation can restore it.
		this._originalCameraFov = this.PlayerCamera.GetComponent<Camera>().fieldOfView;
		this.customisationRoom.SetActive(true);
		this.HideActiveActors(true);
		foreach (GameObject gameObject in this.objectsToHideOnDescend)
		{
			gameObject.SetActive(false);
		}
		// SPPlayerCamera was disabled in GoDown, so this copied pose is not overridden.
		this.PlayerCamera.transform.position = this.TargetCamera.transform.position;
		this.PlayerCamera.transform.rotation = this.TargetCamera.transform.rotation;
		this.PlayerCamera.GetComponent<Camera>().fieldOfView = this.TargetCamera.GetComponent<Camera>().fieldOfView;
		this.UIAnimation.PlayQueued(this.outAnimation.name, QueueMode.PlayNow);
		MonoSingleton<UIController>.Instance.OneShot(this.outAnimationSound);
		// With an idle clip of 1 s and an out clip of 0.5 s, the UI toggles off and the panel
		// opens 1.5 s later.
		base.Invoke("SwitchUIObjectActiveState", this.idleAnimation.length + this.outAnimation.length);
		base.StartCoroutine(this.ActivateCustomisationPanel(this.idleAnimation.length + this.outAnimation.length));
	}

	private void HideActiveActors(bool hide)
	{
		if (hide)
		{
			// The snapshot is taken only when hiding, and unhiding reuses it. So hide(true) must
			// run first, and only the actors it hid come back.
			this._actorsInSceneToHide = this.GetActorsToHide();
		}
		foreach (Actor actor in this._actorsInSceneToHide)
		{
			// Actors with a ShopPosition are left alone.
			if (actor.ActorInstance.gameObject.GetComponent<ShopPosition>() == null)
			{
				actor.ActorInstance.SetActive(!hide);
			}
		}
	}

	private Actor[] GetActorsToHide()
	{
		return (from a in GameController.Story.ActorMan.GetSpawnedActors()
		where !KeyRoomPlatformController.ActorsNotToHide.Any((ActorId i) => a.ActorId == i) && a.ActorInstance.activeSelf
		select a).ToArray<Actor>();
	}

	private IEnumerator ActivateCustomisationPanel(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		MonoSingleton<UIController>.Instance.OpenPanel("CustomisationPanel");
		// Polls each frame until the panel is active, then passes it this controller through
		// SendMessage.
		while (!MonoSingleton<UIController>.Instance.IsPanelActive("CustomisationPanel"))
		{
			yield return null;
		}
		MonoSingleton<UIController>.Instance.GetActivePanel("CustomisationPanel").SendMessage("ReceivePlatformController", this);
		yield break;
	}

	private void DeactivateCustomisation()
	{
		MonoSingleton<GameController>.Instance.Player.gameObject.transform.rotation = this.platformTransform.rotation;
		this.UIAnimation.PlayQueued(this.idleAnimation.name);
		this._triggerAnimation.Play(this.returnFromDressing.name);
		base.Invoke("ReturnedToStartingPoint", this.returnFromDressing.length);
		// Restores the actors and objects hidden in ActivateCustomisation.
		this.HideActiveActors(false);
		foreach (GameObject gameObject in this.objectsToHideOnDescend)
		{
			gameObject.SetActive(true);
		}
		this.customisationRoom.SetActive(false);
		// Restores the field of view saved on the way down, then gives the camera back to
		// SPPlayerCamera.
		this.PlayerCamera.GetComponent<Camera>().fieldOfView = this._originalCameraFov;
		this.PlayerCamera.GetComponent<SPPlayerCamera>().enabled = true;
		this.UIAnimation.PlayQueued(this.outAnimation.name);
		MonoSingleton<UIController>.Instance.OneShot(this.outAnimationSound);
		base.Invoke("SwitchUIObjectActiveState", this.idleAnimation.length + this.outAnimation.length);
	}

	private void SwitchUIObjectActiveState()
	{
		MonoSingleton<UIController>.Instance.OneShot(this.closeSound);
		// Toggles rather than sets, so each scheduled call flips the UI object's active state.
		this.UIObject.SetActive(!this.UIObject.activeInHierarchy);
	}

	private void WaitForPlatformToDrop()
	{
		this.UIObject.SetActive(true);
		MonoSingleton<UIController>.Instance.OneShot(this.inAnimationSound);
		this.UIAnimation.PlayQueued(this.inAnimation.name);
		base.Invoke("ActivateCustomisation", this.inAnimation.length);
	}

	private static readonly ActorId[] ActorsNotToHide = new ActorId[]
	{
		ActorId.DragonBaby,
		ActorId.DragonEgg
	};

	public GameObject arrows;

	public GameObject AnimationObject;

	public GameObject TargetCamera;

	public GameObject PlayerCamera;

	public GameObject[] objectsToHideOnDescend;

	public GameObject customisationRoom;

	public AnimationClip raiseToRoots;

	public AnimationClip returnFromRoots;

	public AnimationClip descendToDressing;

	public AnimationClip returnFromDressing;

	public GameObject UIObject;

	public AnimationClip inAnimation;

	public AnimationClip idleAnimation;

	public AnimationClip outAnimation;

	public GameObject hatchTopLeft;

	public GameObject hatchTopRight;

	public GameObject hatchBottomLeft;

	public GameObject hatchBottomRight;

	public Transform platformTransform;

	public AudioClip openSound;

	public AudioClip closeSound;

	public AudioClip inAnimationSound;

	public AudioClip outAnimationSound;

	private Animation _triggerAnimation;

	private float _originalCameraFov;

	private bool _isUp;

	private Actor[] _actorsInSceneToHide;
}
