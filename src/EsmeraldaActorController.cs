/*
 * Runs a chameleon's shop wagon. Once the story managers exist, it stocks the Esmeralda shop with
 * the items listed for the current act. Opening the wagon, and each ShopChanged message, lays the
 * shop's actors out on small and large anchor slots and fills empty slots with shuffled dummy
 * props. Clicking the activator while the wagon is open and awake suspends and hides the player.
 * The mouse then orbits the camera around an anchor until Escape or the HUD exit calls ExitShop.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class EsmeraldaActorController : MonoBehaviour
{
    private static readonly ActorId[] initialSaleItems = { ActorId.WateringCan };

    /// <summary>
    /// camRotateModifier is the number of degrees the camera turns with the mouse at a screen edge.
    /// easeValue is the fraction of the remaining gap the eased mouse closes each frame.
    /// itemScaleUpTime is the tween length for placed items.
    /// </summary>
    private static readonly float camRotateModifier = 12.0f;
    private static readonly float easeValue = 0.2f;
    private static readonly float itemScaleUpTime = 0.5f;

    [Range(0, 1)]
    public float openVolume = 1f;
    [Range(0, 1)]
    public float shoppingVolume = 1f;
    [Range(0, 1)]
    public float closeVolume = 1f;

    public Transform[] smallPositions;
    public Transform[] largePositions;
    public Transform camAnchor;
    public Transform dummies;

    public GameObject kameleon;
    public GameObject activator;
    public GameObject openTrigger;

    public AnimationClip OpenWagonAnim;
    public AnimationClip CloseWagonAnim;
    public AnimationClip ClosedInteractionAnim;

    public ParticleSystem sleepingParticles;
    public Texture2D oneEarringTexture;
    public GameObject playerPosition;
    public AudioClip openAudio;
    public AudioClip shoppingMusic;
    public AudioClip closeAudio;

    private ShopPosition[] dummyItems;
    private Vector3 easedMouse;

    private bool shopOpen;
    private bool shopActive;
    private bool sleeping;
    private bool inShop;
    /// <summary>
    /// The camera pivots around a point this far in front of it, not around its own position.
    /// </summary>
    private float rotatePointDistance = 0.9f;
    private BasePlayerCamera playerCam;
    private AudioSource audioSource;
    private SoundEffect effect;
    private Animator esmeraldaAnimator;
    /// <summary>
    /// Saved at Start so that ExitShop can restore it after the shop has forced AlwaysAnimate.
    /// </summary>
    private AnimatorCullingMode defaultEsmeraldAnimatorCullingModeMode;

    private void Start()
	{
        esmeraldaAnimator = kameleon.GetComponent<Animator>();
        defaultEsmeraldAnimatorCullingModeMode = esmeraldaAnimator.cullingMode;
		// The true argument also collects inactive dummy templates.
		dummyItems = dummies.GetComponentsInChildren<ShopPosition>(true);
        playerCam = GameController.Instance.PlayerCamera;

        StartCoroutine(SetupInitialStoreItems());

        // On mobile platforms, every child projector is switched off.
        if (Application.isMobilePlatform)
        {
            foreach (var item in gameObject.transform.GetComponentsInChildren<Projector>())
            {
                item.enabled = false;
            }
        }
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled wagon does not rebuild its layout.
        Messenger.AddListener(Messages.ShopChanged, OnShopChanged);
    }

    public void OnChameleonClicked()
    {
        SendMessage("OnKameleonClicked", SendMessageOptions.DontRequireReceiver);
    }

    void OnDisable()
    {
        Messenger.RemoveListener(Messages.ShopChanged, OnShopChanged);
    }

    private IEnumerator SetupInitialStoreItems()
    {
        while(GameController.Story == null || GameController.Story.ActorMan == null || GameController.Story.BackPack == null) yield return 0;

        SetShopItemsForSale();

        // The extra starting item is added only in the story named Dierie, and only if neither the
        // backpack nor the shop already holds it.
        if (GameController.Instance.CurrentStoryName != "Dierie") yield break;
        foreach (ActorId id in initialSaleItems)
        {
            Shop shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);

            if (GameController.Story.BackPack.ContainsActorByObjectId(id) || shop.ContainsActorByObjectId(id)) continue;

            Lornevel.Story.Actor actor = GameController.Story.ActorMan.FindActorByObjectId(id);
            shop.SetForSale(actor);
        }
    }

    private void SetShopItemsForSale()
    {
        ItemsForSale[] itemSale = GameController.Story.GetInitialItemsForSale();
        for(int i = 0; i < itemSale.Count(); i++)
        {
            ItemsForSale sale = itemSale[i];
            // Only entries whose act matches the current act are put up for sale.
            if (sale.act != GameController.Story.CurrentAct) continue;
            TrySetForSaleShopItems(sale.shopItems);
        }
    }

    private void TrySetForSaleShopItems(List<ActorId> shopitems)
	{
		foreach(ActorId id in shopitems) SetForSale(id);
	}
	
	private void SetForSale(ActorId id)
    {
        Shop shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
        if (shop.ContainsActorByObjectId(id)) return;

        Lornevel.Story.Actor actor = GameController.Story.ActorMan.FindActorByObjectId(id);
        // Items whose actor state marks them as purchased are not offered again.
        if (actor.State.GetBool("ispurchased")) return;
        shop.SetForSale(actor);
    }

    public void ToggleSleeping(bool isSleeping)
    {
        sleeping = isSleeping;
        // Sleeping hides the open trigger, and OnOpening also refuses to run while sleeping.
        openTrigger.SetActive(!isSleeping);

        if(isSleeping) sleepingParticles.Play();
        else sleepingParticles.Stop();
    }

    public void ToggleBroken(bool isBroken)
    {
        openTrigger.SetActive(!isBroken);
    }

    private void OnOpening()
    {
        if (shopOpen || sleeping) return;
        shopOpen = true;

        // The audio source and SoundEffect are added on the first opening. OnClosing and
        // DoActivateShop use them, so they rely on an opening having happened first.
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
            effect = gameObject.AddComponent<SoundEffect>();
        }
        audioSource.clip = openAudio;
        effect.SetLocalVolume(openVolume, audioSource);
        audioSource.Play();

        GetComponent<Animation>().Play(OpenWagonAnim.name);
        RefreshShopObjects();
    }

	private void OnClosing()
    {
        shopOpen = false;

        GetComponent<Animation>().Play(CloseWagonAnim.name);
        // This stops every coroutine on the component, including a SetSaleItems that is still
        // waiting for actor instances.
        StopAllCoroutines();

        audioSource.clip = closeAudio;
        effect.SetLocalVolume(closeVolume, audioSource);
        audioSource.Play();
    }

    private void OnShopChanged()
    {
        RefreshShopObjects();
    }

    public void RefreshShopObjects()
    {
        // Goes through every child of every anchor. Props without a ShopItem are dummies and are
        // destroyed. Shop actors are only deactivated so they can be placed again. Union drops
        // anchors that appear in both arrays.
        IEnumerable<GameObject> duplicates = smallPositions.Union(largePositions).SelectMany(t => t.Cast<Transform>().Select(child => child.gameObject));
        foreach (GameObject duplicate in duplicates)
        {
            if (duplicate.GetComponent<ShopItem>() == null) Destroy(duplicate);
            else duplicate.SetActive(false);
        }
        StartCoroutine(SetSaleItems());
    }

    private IEnumerator SetSaleItems()
    {
        List<Lornevel.Story.Actor> itemsForSale = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).GetActors();
        int smallIndex = 0;
        int largeIndex = 0;

        foreach (Lornevel.Story.Actor actor in itemsForSale)
        {
            while (actor.ActorInstance == null) yield return null;

            ShopItem shopItem = actor.ActorInstance.GetComponent<ShopItem>();
            if (shopItem == null)
            {
                shopItem = actor.ActorInstance.AddComponent<ShopItem>();
            }
            shopItem.Actor = actor;

            bool isBigItem = actor.Info.ShopPosition.isBigStoreItem;
            // Once one size runs out of slots, further items of that size are skipped while the
            // other size keeps filling. The ShopItem link is set before this check.
            if ((isBigItem && largeIndex >= largePositions.Count()) || (!isBigItem && smallIndex >= smallPositions.Count())) continue;

            actor.Highlighted = true;// quick fix because items in shop are highlighted initially
            // Post-increment takes the next free slot. Example: 3 small items fill small slots 0
            // to 2, and dummies fill slots 3 and 4 of 5.
            Transform itemAnchor = isBigItem ? largePositions[largeIndex++] : smallPositions[smallIndex++];
            PlaceItem(itemAnchor, actor.ActorInstance.transform, actor.Info.ShopPosition.localStorePos, actor.Info.ShopPosition.localStoreRot, actor.Info.ShopPosition.localStoreScale);
        }

        if(smallIndex < smallPositions.Count())
        {
            FillWithDummies(smallIndex, false);
        }

        if(largeIndex < largePositions.Count())
        {
            FillWithDummies(largeIndex, true);
        }
    }

    private void FillWithDummies(int index, bool big)
    {
        // Dummies of the requested size are shuffled by sorting on random keys. Slot i uses dummy
        // i modulo the count, so with 2 dummies slot 3 gets dummy 1 and slot 4 gets dummy 0.
        List<ShopPosition> bigDummies = dummyItems.Where(d => d.isBigStoreItem == big).OrderBy(d => Random.value).ToList();
        Transform[] ts = big ? largePositions : smallPositions;
        for (int i = index; i < ts.Count(); i++)
        {
            PlaceItem(ts[i], Instantiate(bigDummies[i % bigDummies.Count].gameObject).transform, bigDummies[i % bigDummies.Count].localStorePos, bigDummies[i % bigDummies.Count].localStoreRot, bigDummies[i % bigDummies.Count].localStoreScale);
        }
    }

    private void PlaceItem(Transform anchor, Transform item, Vector3 pos, Vector3 rot, Vector3 scale)
    {
        item.parent = anchor;
        item.localPosition = pos;
        item.localRotation = Quaternion.Euler(rot);
        // Starts almost invisible, then the tween grows it to the stored local scale over
        // itemScaleUpTime.
        item.localScale = Vector3.one * 0.001f;
        item.gameObject.SetActive(true);
        iTween.ScaleTo(item.gameObject, iTween.Hash(iTweenX.scale, scale, iTweenX.time, itemScaleUpTime, iTweenX.islocal, true));
    }

    public void OnActivatorPressed()
    {
        //Used to wake kameleon from sleep mode
        if (!sleeping || !GetComponent<ActorInfo>().PlayerIsInRange) return;

        // Only replays the closed-interaction clip. The sleeping flag itself changes only through
        // ToggleSleeping.
        Animation wagonAnimationComponent = GetComponent<Animation>();
        wagonAnimationComponent.Stop();
        wagonAnimationComponent.Play(ClosedInteractionAnim.name);   
    }

    public void OnActivatorClicked()
    {
        // inShop stops a second click from starting another activation.
        if (sleeping || !shopOpen || inShop) return;

        StartCoroutine(DoActivateShop());
	}

    private IEnumerator DoActivateShop()
    {
        inShop = true;

        BackpackItemTarget.EnableForcedUseIcons();
        GameController.Instance.PlayerController.Stop();
        GameController.Instance.PlayerController.Suspend();
        // The player is moved one frame after being stopped and suspended.
        yield return 0;

        if (playerPosition != null)
        {
            GameController.Instance.Player.gameObject.transform.position = playerPosition.transform.position;
        }

        ToggleNeededObjects(true);
        UIController.Instance.SetHudMode(HudMode.Exitable, ExitShop);

        esmeraldaAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        // The integer Random.Range(1, 4) gives 1, 2 or 3, so one of WalkIn1 to WalkIn3 is set.
        esmeraldaAnimator.SetBool("WalkIn" + Random.Range(1, 4), true);

        GameController.Instance.MusicMan.Pause();
        audioSource.clip = shoppingMusic;
        // Looping shopping music replaces the paused game music, and ExitShop turns looping off
        // again.
        audioSource.loop = true;
        effect.SetLocalVolume(shoppingVolume, audioSource);
        audioSource.Play();
    }

    private void ToggleNeededObjects(bool activated)
    {
        // shopActive gates the camera control in Update. The player's renderer, character
        // controller, controller script and camera script are all turned off while shopping.
        shopActive = activated;
        activator.SetActive(!activated);
        playerCam.enabled = !activated;
        GameController.Instance.PlayerController.enabled = !activated;
        GameController.Instance.Player.GetComponent<Renderer>().enabled = !activated;
        GameController.Instance.Player.GetComponent<CharacterController>().enabled = !activated;
    }

    private void ExitShop()
    {
        // Both Escape and the HUD exit callback lead here. inShop makes sure only the first exit
        // undoes the shop state.
        if(inShop)
        {
            inShop = false;

            BackpackItemTarget.DisableForcedUseIcons();
            UIController.Instance.SetHudMode(HudMode.Normal);
            esmeraldaAnimator.cullingMode = defaultEsmeraldAnimatorCullingModeMode;

            if (playerPosition != null)
            {
                GameController.Instance.Player.gameObject.transform.position = playerPosition.transform.position;
            }

            GameController.Instance.PlayerController.Resume();

            ToggleNeededObjects(false);
            GameController.Instance.MusicMan.Resume();
            audioSource.loop = false;
            audioSource.Stop();
        }
        else
        {
            Debug.LogWarning("The shop was left multiple times");
        }
    }

    private void Update()
    {
        // Camera control runs only while the shop is active and the HUD is showing.
        if (!shopActive || !UIController.Instance.IsHUDShowing) return;
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ExitShop();
            return;
        }
        // A mouse outside the window freezes the easing and the camera.
        if (!new Rect(0, 0, Screen.width, Screen.height).Contains(Input.mousePosition)) return;

        Vector3 dir = (Input.mousePosition - easedMouse);
        // This moves easedMouse by easeValue times the gap. Example: a mouse 100 pixels away
        // closes 20 pixels this frame.
        easedMouse += dir.normalized * (dir.magnitude * easeValue);
        UpdateCam();
    }

    private void UpdateCam()
    {
        // The camera is reset to the anchor each frame before it is rotated, so the rotation never
        // builds up.
        playerCam.transform.position = GameController.Instance.Bend(camAnchor.position);//Fix flicker
        playerCam.transform.rotation = camAnchor.rotation;

        // Viewport 0..1 is mapped to -1..1. At the right edge, x is 1, which gives a 12 degree
        // yaw.
        float x = (playerCam.GetComponent<Camera>().ScreenToViewportPoint(easedMouse).x - 0.5f) * 2.0f;
        float y = (playerCam.GetComponent<Camera>().ScreenToViewportPoint(easedMouse).y - 0.5f) * 2.0f;
        // Stepping forward, rotating, then stepping back along the new forward orbits the camera
        // around a point 0.9 units ahead.
        playerCam.transform.position += playerCam.transform.forward * rotatePointDistance;
        playerCam.transform.Rotate(-(y * camRotateModifier), x * camRotateModifier, 0);
        playerCam.transform.position -= playerCam.transform.forward * rotatePointDistance;
    }
}
