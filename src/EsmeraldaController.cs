/*
 * Runs the Esmeralda shop scene. Start collects the dummy ShopPositions, including inactive ones,
 * and seeds the initial sale items, but only in the "Dierie" story. Opening the shop, or a
 * ShopChanged message, clears the slots. SetSaleItems then places the real sale items into small
 * and large slots and fills the rest with random dummies. OnActivateShop works only while the shop
 * is open: it parks the player and turns off the normal camera and controls. Update then eases the
 * mouse and orbits the camera around its anchor until Escape or the HUD exit calls ExitShop, which
 * restores everything.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Lornevel.UI;
using Lornevel;
using Lornevel.Story;

public class EsmeraldaController : MonoBehaviour
{
	private ShopPosition[] dummyItems;
	public Transform[] smallPositions;
	public Transform[] largePositions;

	/// <summary>
	/// These are object ids put on sale at story start.
	/// </summary>
	static readonly int[] initialSaleItems = new int[]{ 120 };

	public Transform camAnchor;
	public Transform activator;
	private SPPlayerCamera playerCam;
	/// <summary>
	/// The camera is fetched lazily and cached; the `as` cast yields null if the player camera is
	/// not an SPPlayerCamera.
	/// </summary>
	private SPPlayerCamera PlayerCam {
		get{return playerCam != null ? playerCam : (playerCam = (Lornevel.MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera));}
	}

	public Transform dummies;

	Vector3 easedMouse;
	bool shopOpen = false;
	bool shopActive = false;
	/// <summary>
	/// This is how far in front of the camera its orbit point lies.
	/// </summary>
	float rotatePointDistance = 0.9f;
	public GameObject kameleon;
	public GameObject playerPosition;
	static readonly float camRotateModifier = 12f;
	static readonly float easeValue = 0.2f;
	static readonly float itemScaleUpTime = 0.5f;

	void Start(){
		dummyItems = dummies.GetComponentsInChildren<ShopPosition>(true);
		StartCoroutine(SetupInitialStoreItems());
	}

	void OnEnable(){
		Messenger.AddListener(Messages.ShopChanged, OnShopChanged);
	}
	
	void OnDisable(){
		Messenger.RemoveListener(Messages.ShopChanged, OnShopChanged);
	}
	
	IEnumerator SetupInitialStoreItems(){
		while(GameController.Story == null || GameController.Story.ActorMan == null || GameController.Story.BackPack == null) yield return 0;
		if(MonoSingleton<GameController>.Instance.CurrentStoryName != "Dierie"){
			yield break;
		}
		foreach(var itemId in initialSaleItems){
			// An item is skipped if the player already owns it or the shop already lists it, so
			// repeated loads do not add it twice.
			if(!GameController.Story.BackPack.ContainsActorByObjectId(itemId) && !GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).ContainsActorByObjectId(itemId)){
				GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).SetForSale(GameController.Story.ActorMan.FindActorByObjectId(itemId));
			}
		}
	}

	void OnOpening(){
		if(shopOpen){
			return;
		}
		shopOpen = true;
		RefreshShopObjects();
	}

	void OnShopChanged(){
		RefreshShopObjects();
	}

	public void RefreshShopObjects(){
		// These are the direct children of every slot anchor. Dummies, which have no ShopItem, are
		// destroyed, while real items are only deactivated because SetSaleItems places them again.
		var allPositions = smallPositions.Union(largePositions)
			.SelectMany(t => t.Cast<Transform>().Select(child => child.gameObject));
		
		foreach(var go in allPositions){
			if(go.GetComponent<ShopItem>() == null){
				Destroy(go);
			}
			else{
				go.SetActive(false);
			}
		}
		StartCoroutine(SetSaleItems());
	}

	IEnumerator SetSaleItems(){
		var itemsForSale = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).GetActors();
		
		int smallIndex = 0;
		int largeIndex = 0;
		foreach(var actor in itemsForSale){
			// Each actor blocks the loop until its instance exists, so items are placed in list
			// order.
			while(actor.ActorInstance == null){ // wait until the items are instantiated 
				yield return null;
			}
			
			// Items get a ShopItem even when no slot is left for them, so clicking them can open
			// the display panel.
			var shopItem = actor.ActorInstance.GetComponent<ShopItem>();
			if(shopItem == null){
				shopItem = actor.ActorInstance.AddComponent<ShopItem>();
			}
			shopItem.Actor = actor;
			
			var isBigItem = actor.Info.ShopPosition.isBigStoreItem;
			// `&&` binds tighter than `||`, so an item is skipped only when the slot list of its
			// own size is full.
			if(isBigItem && largeIndex >= largePositions.Length || !isBigItem && smallIndex >= smallPositions.Length){
				continue;
			}
			
			actor.Highlighted = true;
			// Post-increment: the first big item goes to `largePositions[0]` and `largeIndex`
			// becomes 1.
			var position = isBigItem ? largePositions[largeIndex++] : smallPositions[smallIndex++] ;
			PlaceItem(position, actor.ActorInstance.transform, actor.Info.ShopPosition.localStorePos, actor.Info.ShopPosition.localStoreRot, actor.Info.ShopPosition.localStoreScale);
		}
		if(smallIndex < smallPositions.Length){
			FillWithDummies(smallIndex, false);
		}
		if(largeIndex < largePositions.Length){
			FillWithDummies(largeIndex, true);
		}
	}
	
	void FillWithDummies(int index, bool big){
		// Sorting by a random key shuffles the dummies. The modulo then wraps the list; for
		// example, with 3 dummies and free slots 2 to 5, the slots get dummies 2, 0, 1 and 2.
		var array = dummyItems.Where(d => d.isBigStoreItem == big).OrderBy(d => UnityEngine.Random.value).ToList();
		var emptyPositions = big ? largePositions : smallPositions;
		for(var i=index; i<emptyPositions.Length; i++){
			PlaceItem(emptyPositions[i], (Instantiate(array[i % array.Count].gameObject)).transform, array[i % array.Count].localStorePos, array[i % array.Count].localStoreRot, array[i % array.Count].localStoreScale);
		}
	}

	public void OnChameleonClicked(){
		// This forwards to every component on this GameObject with an OnKameleonClicked method,
		// without an error if none has one.
		SendMessage("OnKameleonClicked", SendMessageOptions.DontRequireReceiver);
	}

	void PlaceItem(Transform anchor, Transform item, Vector3 pos, Vector3 rot, Vector3 scale){
		item.parent = anchor;
		item.localPosition = pos;
		item.localRotation = Quaternion.Euler(rot);
		// The item appears almost invisible and grows to its stored local scale over
		// `itemScaleUpTime`.
		item.localScale = Vector3.one * 0.001f;
		item.gameObject.SetActive(true);
		iTween.ScaleTo(item.gameObject, iTween.Hash(
			iTweenX.scale, scale, 
			iTweenX.time, itemScaleUpTime,
			iTweenX.islocal, true
		));
	}

	void OnClosing(){
		shopOpen = false;
		// This also cancels a pending SetSaleItems or activation in progress.
		StopAllCoroutines();
	}

	public void OnActivateShop()
	{
		StartCoroutine(DoActivateShop());
	}

	IEnumerator DoActivateShop()
	{
		if(!shopOpen){
			yield break;
		}
		MonoSingleton<GameController>.Instance.PlayerController.Stop();
		MonoSingleton<GameController>.Instance.PlayerController.Suspend(0);
		// The player is moved one frame after being stopped and suspended.
		yield return 0;
		if(playerPosition != null){
			MonoSingleton<GameController>.Instance.Player.gameObject.transform.position = playerPosition.transform.position;
		}
		ToggleNeededObjects(true);
		// ExitShop is registered as the HUD's exit action.
		MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Exitable,ExitShop);
		Animator animator = kameleon.GetComponent<Animator>();
		// `Random.Range` with ints excludes the maximum, so this sets one of WalkIn1 to WalkIn3.
		animator.SetBool("WalkIn" + UnityEngine.Random.Range(1,4), true);
	}

	/// <summary>
	/// `true` hides the activator and disables the player camera script, controller, renderer and
	/// CharacterController; `shopActive` gates Update.
	/// </summary>
	private void ToggleNeededObjects(bool activated){
		shopActive = activated;
		activator.gameObject.SetActive(!activated);
		PlayerCam.enabled = !activated;
		MonoSingleton<GameController>.Instance.PlayerController.enabled = !activated;
		MonoSingleton<GameController>.Instance.Player.GetComponent<Renderer>().enabled = !activated;
		MonoSingleton<GameController>.Instance.Player.GetComponent<CharacterController>().enabled = !activated;
	}

	private void ExitShop()
	{
		MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);
		if(playerPosition != null){
			MonoSingleton<GameController>.Instance.Player.gameObject.transform.position = playerPosition.transform.position;
		}
		MonoSingleton<GameController>.Instance.PlayerController.Resume();
		ToggleNeededObjects(false);
	}

	void Update()
	{
		if(!shopActive || !MonoSingleton<UIController>.Instance.IsHUDShowing){
			return;
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			ExitShop();
			return;
		}
		// Mouse positions outside the window are ignored, so the camera does not chase off-screen
		// values.
		if(!new Rect(0,0,Screen.width, Screen.height).Contains(Input.mousePosition)){
			return;
		}
		var v6 = Input.mousePosition - easedMouse;
		// The eased point moves 20% of the remaining gap each frame; a 100 px gap closes by 20 px,
		// then by 16 px.
		easedMouse = easedMouse + v6.normalized * (v6.magnitude * easeValue);
		UpdateCam();
	}

	void UpdateCam()
	{
		PlayerCam.transform.position = Lornevel.MonoSingleton<GameController>.Instance.Bend(camAnchor.position);
		PlayerCam.transform.rotation = camAnchor.rotation;
		
		// Viewport X is mapped to the range -1 to 1, with the screen center at 0.
		var v6 = (PlayerCam.GetComponent<Camera>().ScreenToViewportPoint(easedMouse).x - 0.5f) * 2f;
		var v7 = (PlayerCam.GetComponent<Camera>().ScreenToViewportPoint(easedMouse).y - 0.5f) * 2f;
		// Moving forward, rotating, then moving back orbits the camera around a point 0.9 in front
		// of it, up to 12 degrees at the screen edges.
		PlayerCam.transform.position = PlayerCam.transform.position + (PlayerCam.transform.forward * rotatePointDistance);
		PlayerCam.transform.Rotate(-(v7 * camRotateModifier), v6 * camRotateModifier, 0);
		PlayerCam.transform.position = PlayerCam.transform.position - (PlayerCam.transform.forward  * rotatePointDistance);
	}
}
