/*
 * Holds the per-prefab setup of an actor's scene object and links it back to its runtime Actor
 * through ActorId, which is looked up in the story's actor manager. Awake resolves the optional
 * display objects and the named anchor transforms, so these are only valid after Awake has run.
 * The UI icon is either a texture generated from the backpack display or a default texture, and is
 * wrapped in a cached sprite that UpdateIcon discards and regenerates. A physics toggle switches
 * child colliders off and restores exactly the ones it switched off.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using Lornevel.Story;

[Serializable]
public class DisplayConfig
{
	/// <summary>
	/// Scene object carrying the ActorDisplay component; Awake hands it this info and deactivates
	/// it.
	/// </summary>
	public GameObject prefab;
	public string[] widgets;
}

public class ActorInfo : MonoBehaviour
{
	private static readonly float SpritePixelsPerUnit = 100.0f;

	public string ActorId { get; set; }
	public Actor Actor
	{
		get
		{
			// ActorId must be set before this is read, so reading it from Awake on a fresh
			// instance logs the error and yields null.
			if (ActorId != null)
				return GameController.Story.ActorMan.GetActorByStateId(ActorId);
			Debug.LogError("Actor info trying to get the ActorState before it's id was set.\nIs there a rogue ActorInfo in the scene? Are you requesting the State on Awake()? See Actor.CreateInstance().", this);
			return null;
		}
	}

	public string actorName;
	public string headBoneName;
	public string balloonAnchorName;
	public string useIconAnchorName;
	[FormerlySerializedAs("uiImage"), SerializeField] private Texture2D uiDefaultImage;
	public bool generateIcon;

	public DisplayConfig backPack;
	public DisplayConfig shop;
	public DisplayConfig store;
	public DisplayConfig acquire;

	private ActorDisplay backPackDisplay;
	private ActorDisplay shopDisplay;
	private ActorDisplay storeDisplay;
	private ActorDisplay acquireDisplay;

    private Texture2D uiLoadedImage;
    private Sprite uiLoadedSprite;

    public float interactionDistance = 3.0f;

	public Transform HeadBone { get; private set; }
	public Transform BalloonAnchor { get; private set; }
	public Transform UseIconAnchor { get; private set; }

    public ShopPosition ShopPosition { get; private set; }

    public bool PlayerIsInRange
    {
        get
        {
            // Inclusive check: a player exactly 3.0 units away with the default distance counts as
            // in range.
            return Vector3.Distance(Lornevel.MonoSingleton<GameController>.Instance.Player.transform.position, transform.position) <= interactionDistance;
        }
    }

    public Texture2D GetIconTexture()
    {
		// A generated texture, once present, always takes precedence over the default image.
		if (uiLoadedImage != null)
			return uiLoadedImage;
		
		// Generation is attempted when no default exists or when generateIcon forces it; if it
		// fails, the default (possibly null) is returned.
		if (uiDefaultImage == null || generateIcon)
		{
			IconCreator.Instance.TryCreateIcon(backPackDisplay, ref uiLoadedImage);
		}
		return uiLoadedImage != null ? uiLoadedImage : uiDefaultImage;
    }

    public void SetDefaultUIImage(Texture2D image)
    {
        uiDefaultImage = image;
    }

    public Sprite IconSprite
    {
        get
        {
            // The sprite is built once and reused until UpdateIcon destroys it.
            if (uiLoadedSprite == null)
            {
                var texture = GetIconTexture();
                if (texture == null)
                    return null;
                var size = new Vector2(texture.width, texture.height);
                // At 100 pixels per unit a 256-pixel-wide texture spans 2.56 world units.
                uiLoadedSprite = Sprite.Create(
                    texture,
                    new Rect(0, 0, size.x, size.y),
                    size * 0.5f,
                    SpritePixelsPerUnit
                );
            }
            return uiLoadedSprite;
        }
    }

    public void UpdateIcon()
    {
		// Dropping the cached sprite makes the next IconSprite read rebuild it from the refreshed
		// texture.
		Destroy(uiLoadedSprite);
		uiLoadedSprite = null;
		// An existing texture is redrawn in place, so code holding that Texture2D sees the new
		// icon without re-fetching it.
		if (uiLoadedImage == null)
			IconCreator.Instance.TryCreateIcon(backPackDisplay, ref uiLoadedImage);
		else
			IconCreator.Instance.UpdateIcon(backPackDisplay, uiLoadedImage);
    }


    private bool _phyiscsEnabled = true;
    private Collider[] _disabledColliders = new Collider[]{};
    public bool PhysicsEnabled
    {
        get
        {
            return _phyiscsEnabled;
        }
        set
        {
            // Assigning the current value does nothing, so a repeated disable cannot overwrite the
            // recorded collider list.
            if (value != _phyiscsEnabled)
            {
                _phyiscsEnabled = value;
                if (_phyiscsEnabled)
                {
                    foreach (var collider in _disabledColliders)
                    {
                        collider.enabled = true;
                    }
                    _disabledColliders = null;
                }
                else
                {
                    // Records only colliders on active objects that are currently enabled, so
                    // colliders that were already off stay off when physics is turned back on.
                    _disabledColliders = GetComponentsInChildren<Collider>(false).Where(c => c.enabled).ToArray();
                    foreach (var collider in _disabledColliders)
                    {
                        collider.enabled = false;
                    }
                }
            }
        }
    }

    void Awake()
    {
        ShopPosition = gameObject.GetComponent<ShopPosition>();

		#region instantiate Displays
		// Each display prefab is optional; a set prefab gets this info as its owner and starts
		// inactive.
		if (backPack.prefab != null)
		{
			backPackDisplay = backPack.prefab.GetComponent<ActorDisplay>();
			if (backPackDisplay == null)
			{
				Debug.LogErrorFormat(gameObject, "DisplayObject was not found for {0}", actorName);
			}
			else
			{
				backPackDisplay.Info = this;
				backPack.prefab.SetActive(false);
			}
		}

		if (shop.prefab != null)
		{
			shopDisplay = shop.prefab.GetComponent<ActorDisplay>();
			shopDisplay.Info = this;
			shop.prefab.SetActive(false);
		}

		if (store.prefab != null)
		{
			storeDisplay = store.prefab.GetComponent<ActorDisplay>();
			storeDisplay.Info = this;
			store.prefab.SetActive(false);
		}

		if (acquire.prefab != null)
		{
			acquireDisplay = acquire.prefab.GetComponent<ActorDisplay>();
			acquireDisplay.Info = this;
			acquire.prefab.SetActive(false);
		}
		#endregion

		#region Anchors etc.
		if (!string.IsNullOrEmpty(headBoneName))
        {
			HeadBone = gameObject.FindChildRecursively(headBoneName);
        }

		// Fallback chain: a named balloon anchor, else the head bone, else this object's own
		// transform.
		if (!string.IsNullOrEmpty(balloonAnchorName))
		{
			BalloonAnchor = gameObject.FindChildRecursively(balloonAnchorName);
		}
        else if (HeadBone != null)
        {
            BalloonAnchor = HeadBone;
        }
        else
        {
			BalloonAnchor = transform;
        }

        // Same idea for the use icon: a named anchor, else the balloon anchor resolved just above,
        // else this transform.
        if (!string.IsNullOrEmpty(useIconAnchorName))
		{
			UseIconAnchor = gameObject.FindChildRecursively(useIconAnchorName);
		}
        else if (BalloonAnchor != null)
        {
            UseIconAnchor = BalloonAnchor;
        }
        else
        {
			UseIconAnchor = transform;
        }
		#endregion
    }
}
