/*
 * Runs a sandwich-building minigame. It downloads an asset bundle and adds backpack items to the
 * item list, then instantiates each named prefab once as an inactive template. UpdateGui lays out
 * up to six templates for the current stage as clickable GUI items. In the sauce, ingredient and
 * decoration stages a click toggles a matching child under the placed bread; in any other stage it
 * starts dragging a clone, which Update moves each frame along with the camera orbit and hover
 * spin. Mouse callbacks, per-frame logic and GUI refresh share dragItem, dragging,
 * bribraBreadBase, nrFillings and busy. A yes on the finish question saves the bread as JSON on a
 * duplicated story actor, consumes the used backpack items and broadcasts that the game ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel.Story;
using Lornevel;
using Lornevel.Loca;
using UnityEngine.UI;

/// <summary>
/// Registers itself as a scene loadable; GameController reads IsLoadableLoaded, which turns true
/// only after the start coroutine has built the templates and the first GUI page.
/// </summary>
public class BribraBreadController : MonoBehaviour, ISceneLoadable {
	#region Constants
	static readonly Quaternion itemInitialRotation = Quaternion.Euler(-10, 0, 0);

	/// <summary>
	/// Child names toggled as sauces; DisableOtherSauces switches off every entry except the chosen
	/// one.
	/// </summary>
	static readonly string[] sauces = { "mayo", "ketchup", "mosterd", "picanto", "pickles" };

	/// <summary>
	/// columns * rows gives 6 GUI slots per page, and stage index amountOfStages - 1 (3) counts as
	/// the last stage.
	/// </summary>
	static readonly int columns = 2, rows = 3, amountOfStages = 4;
	/// <summary>
	/// The grid offset is applied per column on x and per row on y and z, so slot 3 (column 1, row
	/// 1) lands at (120, -123, 120) from the template position.
	/// </summary>
	static readonly Vector3 dragDepthOffset = new Vector3(0, 0, -1.5f), BribraBreadGridOffset = new Vector3(120, -123, 120), fruitGridRotation = new Vector3(-90, 0, 0);
	static readonly float mouseOverRotateSpeed = -30, camDragSensitivity = .5f, rotateLimit = 270, fruitGridOffset = 20, itemDropMaxForce = 2;
	/// <summary>
	/// uiLayer and bribraBreadCollisionLayer name the same layer, so the drag raycast mask also
	/// covers GUI items and items placed on that layer.
	/// </summary>
	static readonly string uiLayer = "Obstacles", worldLayer = "Default", bribraBreadCollisionLayer = "Obstacles", discardLayer = "Ignore Raycast", plateName = "Plate";
	#endregion

	#region Variables
	public List<string> bribraBreadItemNames;
	//Layout stuff
	public Transform sceneContainer, rotateParent, guiPanel;
	public Camera sceneCam, uiCam;
	public GameObject guiItemContainer, bgCollider, nextPageButton, previousPageButton, finishedButton, bribraBread;
	//TextField
	public Text stageText;
	public Camera pictureCamera;
	//Other
	public bool allowItemsOnItems;

	/// <summary>
	/// Inactive template instances, one per bundle asset found, which GUI buttons and drags clone
	/// from.
	/// </summary>
	private List<BribraBreadDecorationItem> itemPrefabs = new List<BribraBreadDecorationItem>();
	private List<GameObject> guiItems = new List<GameObject>();
	private List<string> bribraBreadBackpackItemNames;
	/// <summary>
	/// currentGuiStage and currentGuiPage record what the GUI panel now shows, so ShowGuiItems can
	/// skip rebuilding; the GUI stage starts at PickSauce.
	/// </summary>
	private BribraBreadMakingStage currentStage, currentGuiStage = BribraBreadMakingStage.PickSauce;
	private Vector3 previousMousePos;
	private GameObject bribraBreadBase;
	/// <summary>
	/// bribraBreadMask uses -1 to mean not yet computed; minNrFillings is the number of active
	/// fillings needed before the ingredients stage lets the player move on.
	/// </summary>
	private int currentPage, currentGuiPage, minNrFillings = 2, nrFillings, bribraBreadMask = -1;
	private BribraBreadDecorationItem mouseOverItem, dragItem;
	/// <summary>
	/// wasSnapped holds the previous frame's snap result, so SnapItem runs only on a change;
	/// lmbWasDown holds the previous frame's left-button state.
	/// </summary>
	private bool dragging, wasSnapped, lmbWasDown;
	private bool finishedLoading;
	/// <summary>
	/// Set while a question panel is open; it blocks item clicks and stage buttons until an answer
	/// callback clears it.
	/// </summary>
	private bool busy;
	#endregion

	#region Properties
	/// <summary>
	/// Computed on first use as a single-bit mask, 1 shifted by the layer index; a layer at index 8
	/// would give 256.
	/// </summary>
	int BribraBreadMask {get {return bribraBreadMask == -1 ? bribraBreadMask = 1 << LayerMask.NameToLayer(bribraBreadCollisionLayer) : bribraBreadMask;}}
	/// <summary>
	/// True when any scene container holds (on itself or a descendant) an item from a stage other
	/// than bread, meaning toppings have been placed.
	/// </summary>
	bool BribraBreadIsDecorated {get {return sceneContainer.Cast<Transform>().Any((t) => {var item = t.GetComponentInChildren<BribraBreadDecorationItem>(); return item && item.stage != BribraBreadMakingStage.PickBread;});}}
	#endregion

	#region MonoBehaviour
	void Start() {
		MonoSingleton<GameController>.Instance.RegisterLoadable(this);
		StartCoroutine(StartBribraBreadGame(true));
	}

	/// <summary>
	/// Each of the three steps returns early when it does not apply: dragging, camera orbiting (not
	/// while hovering or dragging) and hover spinning.
	/// </summary>
	void Update() {
		DragLogic();
		CameraLogic();
		RotateOnMouseOver();
	}
	#endregion

	#region private methods
	public static string BribraBreadAssetbundlePath {
		get {
			return string.Format("{0}BriBraBreadGameAssets.assetbundle", PathInfo.AssetbundleBaseURL);
		}
	}

	/// <summary>
	/// The finish button stays hidden until the last stage is reached in UpdateGui.
	/// </summary>
	IEnumerator StartBribraBreadGame(bool checkBackpack) {
		finishedButton.SetActive(false);

		yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(BribraBreadAssetbundlePath));
		AssetBundle bundle = AssetBundleManager.Instance.GetAssetBundle(BribraBreadAssetbundlePath);

		if (checkBackpack) {
			// Backpack contents are read only once the story actors have started; until then the
			// coroutine waits a frame at a time.
			while (!GameController.Story.ActorMan.AreActorsStarted)
				yield return null;

			bribraBreadBackpackItemNames = new List<string>();
			bribraBreadBackpackItemNames.AddRange(GameController.Story.BackPack.GetActorsWithBool("breadgameitem"));
			// Backpack item names are appended to the inspector list, so their prefabs are loaded
			// alongside the fixed ones.
			bribraBreadItemNames.AddRange(bribraBreadBackpackItemNames);
		}

		InstantiatePrefabs(bundle);
		UpdateGui();

		finishedLoading = true;
	}

	void InstantiatePrefabs(AssetBundle bundle) {
		// The container is inactive, so every template parented under it stays inactive and
		// invisible until cloned.
		GameObject containerObj = new GameObject("_PrefabContainer");
		containerObj.SetActive(false);
		foreach (string name in bribraBreadItemNames) {
			GameObject prefab = bundle.LoadAsset(name, typeof(GameObject)) as GameObject;
			// Names with no matching GameObject in the bundle are skipped without a template.
			if (!prefab) continue;
			GameObject itemObj = Instantiate(prefab) as GameObject;
			// Trimming the suffix makes the template name equal the asset name, which later
			// lookups by name (FindChild, sceneContainer.Find) depend on.
			itemObj.name = itemObj.name.Remove(itemObj.name.Length - 7);	//Remove "(Clone)" from end of name
			itemObj.transform.parent = containerObj.transform;
			itemPrefabs.Add(itemObj.GetComponent<BribraBreadDecorationItem>());
		}
	}

	void UpdateGui() {
		// The next button requires a placed bread base and hides on the last stage.
		nextPageButton.SetActive(currentStage != (BribraBreadMakingStage)(amountOfStages - 1) && bribraBreadBase);
		previousPageButton.SetActive((int)currentStage > 0);

		// In the ingredients stage this replaces the rule above: with 1 active filling the button
		// hides, with 2 it shows.
		if (currentStage == BribraBreadMakingStage.PickIngredients) nextPageButton.SetActive(nrFillings >= minNrFillings);
		if (currentStage == (BribraBreadMakingStage)(amountOfStages - 1)) finishedButton.SetActive(true);

        switch (currentStage)
        {
            case BribraBreadMakingStage.PickBread:
                    stageText.text = TextLocalization.Get("breadgame_chooseyourbread");
                break;
            case BribraBreadMakingStage.PickIngredients:
                    stageText.text = TextLocalization.Get("breadgame_chooseingredients");
                break;
            case BribraBreadMakingStage.PickDecoration:
                    stageText.text = TextLocalization.Get("breadgame_frombackpack");
                break;
            case BribraBreadMakingStage.PickSauce:
                    stageText.text = TextLocalization.Get("breadgame_choosesauce");
                break;
        }
		ShowGuiItems(currentStage, currentPage);
	}

	void ShowGuiItems(BribraBreadMakingStage stage, int page) {
		// Skips the rebuild when this stage and page are already displayed; after the previous
		// buttons are destroyed, rebuilding picks a fresh random set.
		if (currentGuiStage == stage && currentGuiPage == page) return;

		guiItems.ForEach((i) => Destroy(i));
		guiItems.Clear();
		int c = 0, r = 0;
		// Templates of the stage are shuffled by random GUIDs and at most six are taken.
		var itemsToDisplay = itemPrefabs.Where((p) => p.stage == stage).OrderBy(x => Guid.NewGuid()).ThenByDescending((p) => p.prio).Take(columns * rows);

		foreach (BribraBreadDecorationItem item in itemsToDisplay) {//Buttons
			GameObject obj = Instantiate(guiItemContainer) as GameObject;
			obj.name = item.name + " parent";
			obj.SetActive(true);
			obj.transform.parent = guiPanel;
			obj.transform.localPosition = guiItemContainer.transform.localPosition;
			obj.transform.localScale = guiItemContainer.transform.localScale;

			Vector3 itemPos = new Vector3(c * BribraBreadGridOffset.x, r * BribraBreadGridOffset.y, r * BribraBreadGridOffset.z);
			// Fills each row left to right: after the second item in a row, c wraps to 0 and r
			// advances.
			if (++c == columns) { c = 0; r++; }
			obj.transform.localPosition += itemPos;

			GameObject itemObj = Instantiate(item.gameObject) as GameObject;
			itemObj.name = item.gameObject.name;
			// GUI copies get their colliders turned off here.
			ToggleColliders(itemObj, false);
			itemObj.transform.parent = obj.transform;
			itemObj.transform.localPosition = Vector3.zero;
			itemObj.transform.localScale = Vector3.one * item.guiScale;
			itemObj.transform.rotation = itemInitialRotation;
			// The whole button, including the item copy, is put on the UI layer for the UI camera.
			obj.SetLayerWithChildren(uiLayer);

			guiItems.Add(obj);

			if (item.stage == BribraBreadMakingStage.PickIngredients) {//Rotate fruit 90 on x axis
				// Ingredient items are tipped -90 degrees on x on top of the initial tilt and
				// raised by fruitGridOffset so they sit upright in the slot.
				itemObj.transform.rotation = Quaternion.Euler(itemObj.transform.rotation.eulerAngles + fruitGridRotation);
				itemObj.transform.localPosition += Vector3.up * fruitGridOffset;
			}
		}

		currentGuiStage = stage;
		currentGuiPage = page;
	}

	void SaveBribraBread() {
		RemoveEmptyPrefabContainers();
		// The tilt is reset before saving so the stored world positions and rotations do not
		// include the player's vertical view tilt.
		rotateParent.rotation = Quaternion.identity;
		JSONObject JBribraBread = new JSONObject();

		JSONArray decoArray = new JSONArray();
		List<string> loadedItemNames = new List<string>();

		//Itereer over stagecontainers
		foreach (Transform container in sceneContainer) {
			// Skips the container named plateName.
			if (container.name == plateName) continue; //Do NOT include gui plate
			BribraBreadDecorationItem item = container.GetComponent<BribraBreadDecorationItem>();
			// Only the bread container is walked; its direct child named after the bread type
			// holds every toggleable part.
			if (item && item.stage == BribraBreadMakingStage.PickBread) {
				JBribraBread.Add("id", container.name);
				JBribraBread.Add("r", container.transform.rotation.ToJString());
				GameObject bribraBreadTypeObj = bribraBread.FindChild(item.name);
				// A bread type with no matching child, or with no parts, contributes only its id
				// and rotation.
				if (bribraBreadTypeObj == null || bribraBreadTypeObj.transform.childCount <= 0) continue;

				//itereer over stagecontainer items
				foreach (Transform stagedItem in bribraBreadTypeObj.transform) {
					// Each active part except the open-bread mesh is saved with one
					// position/rotation instance, and its name is recorded for backpack
					// consumption.
					if (stagedItem.gameObject.activeSelf && stagedItem.name != item.name + "Open") {
						JSONObject acessoir = new JSONObject();
						acessoir.Add("id", stagedItem.name);
						loadedItemNames.Add(stagedItem.name);

						JSONArray itemsArray = new JSONArray();
						JSONObject instance = new JSONObject();
						instance.Add("p", stagedItem.GetComponent<Transform>().position.ToJString());
						instance.Add("r", stagedItem.GetComponent<Transform>().rotation.ToJString());
						itemsArray.Add(instance);

						acessoir.Add("items", itemsArray);
						decoArray.Add(acessoir);
					}
				}
			}
		}
		JBribraBread.Add("deco", decoArray);

		var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Bribrabread);
		if (actor != null) {
			// The data is stored on a duplicate of the bread actor, aimed at the refectorium
			// scene, so the finished bread can appear there.
			var _actor = GameController.Story.ActorMan.CreateDuplicate(actor.Id, "GenerateBribraBread", "BriBraBreadSpawn", GlobalNames.RefectoriumSceneName);
			_actor.State.SetObject("bribrabreaddata", JBribraBread);
			_actor.State.SetBool("discardbyhandenabled", true);
		}
		else UnityEngine.Debug.LogError("Error saving bribrabread! BribraBreadactor not found");

		// The names of the saved parts are passed to the backpack to use up the matching food
		// items.
		GameController.Story.BackPack.UseFoodGameItems(loadedItemNames);

		Actions.PressedButtonAction("MadeBread");
	}



	enum BribraBreadMessage { FinishedMessage, RestartMessage, NotFinishedMessage, TooManyMessage };
	/// <summary>
	/// Only the finished and not-finished messages open a question panel; each panel answer
	/// callback clears busy.
	/// </summary>
	void ShowMessage(BribraBreadMessage message) {
		finishedButton.SetActive(false);
		switch (message) {
			case BribraBreadMessage.FinishedMessage:
				UIController.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams { Text = TextLocalization.Get("breadgame_areyoudone") }, OnDoneAnswered);
				break;
			case BribraBreadMessage.NotFinishedMessage:
				UIController.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams { Text = TextLocalization.Get("breadgame_goback") }, OnBackAnswered);
				break;
		}
		busy = true;
	}

	void ToggleColliders(GameObject obj, bool enable) {
		Collider[] colliders = obj.GetComponentsInChildren<Collider>();
		foreach (Collider c in colliders) c.enabled = enable;
	}

	Transform CreatePrefabContainer(string containerName) {
		GameObject cont = new GameObject(containerName);
		cont.transform.parent = sceneContainer;
		return cont.transform;
	}

	void RemoveEmptyPrefabContainers() {
		// Containers with no children are destroyed, such as ones created for a drag whose item
		// was then discarded.
		foreach (Transform t in sceneContainer.Cast<Transform>().Where((t) => t.childCount == 0)) Destroy(t.gameObject);
	}

	void ClearStage() {
		// ToList takes a snapshot before discarding, because Discard reparents each item to null
		// and would otherwise change the hierarchy during the walk; the plate and the bread base
		// are kept.
		sceneContainer.Cast<Transform>()
			.Where((t) => t.name != plateName && t != bribraBreadBase.transform)
			.SelectMany((t) => t.Cast<Transform>())
			.ToList()
			.ForEach((t) => Discard(t.gameObject));
		nrFillings = 0;
		finishedButton.SetActive(false);
	}

	void Discard(GameObject obj) {
		// Objects without a decoration item component are left as they are.
		if (obj == null || obj.GetComponent<BribraBreadDecorationItem>() == null) return;
		obj.GetComponent<BribraBreadDecorationItem>().Highlighted = false;
		ToggleColliders(obj, false);
		// Moving to the discard layer keeps the item from receiving raycasts, and OnItemMouseDown
		// also rejects items on this layer.
		obj.SetLayerWithChildren(discardLayer);
		GameObject firstChild = obj.transform.Cast<Transform>().First().gameObject;
		Rigidbody rigi = firstChild.AddComponent<Rigidbody>();
		// The impulse has x between -0.5 and 0.5 and y between 0 and 2, applied up to 2 units off
		// the item centre on each axis so it tumbles as it falls.
		rigi.AddForceAtPosition(new Vector3((itemDropMaxForce / 4) - UnityEngine.Random.value * (itemDropMaxForce / 2), UnityEngine.Random.value * itemDropMaxForce, 0), 
								obj.transform.position + new Vector3(-2 + UnityEngine.Random.value * 4, -2 + UnityEngine.Random.value * 4, -2 + UnityEngine.Random.value * 4), ForceMode.Impulse);
		// Detaching from the scene container keeps the falling item out of saves and container
		// clean-up before it is destroyed.
		obj.transform.parent = null;
		StartCoroutine(DelayedDestroy(obj));
	}

	IEnumerator DelayedDestroy(GameObject obj) {
		// Gives the item two seconds to fall out of view before it is destroyed.
		yield return new WaitForSeconds(2);
		Destroy(obj);
	}

	#endregion

	#region Drag logic
	void DragLogic() {
		if (!dragging) return;
		RaycastHit hit;
		bool bribraBreadHit = Physics.Raycast(sceneCam.ScreenPointToRay(Input.mousePosition), out hit, sceneCam.farClipPlane, BribraBreadMask);
		// A bread snaps on any hit inside the mask, while other items snap only when the ray hits
		// something other than the background collider.
		bool snap = bribraBreadHit && (dragItem.stage == BribraBreadMakingStage.PickBread || hit.collider.gameObject != bgCollider);

		PositionDragItem(snap, hit);
		if (snap != wasSnapped) SnapItem(snap);
		// Release is checked after positioning, so the drop uses this frame's snap result.
		if (Input.GetMouseButtonUp(0)) DropItem(snap);

		wasSnapped = snap;
	}

	void PositionDragItem(bool snap, RaycastHit hit) {
		// Unsnapped items follow the cursor in UI camera space, moved 1.5 units towards the camera
		// on z.
		if (!snap) 																dragItem.transform.position = uiCam.ScreenToWorldPoint(Input.mousePosition) + dragDepthOffset;
		else if (dragItem.stage == BribraBreadMakingStage.PickBread) {	//bread gets positioned differently
			dragItem.transform.up = sceneContainer.transform.up;
			dragItem.transform.position = sceneContainer.transform.position;
		} else {
			// Toppings stand on the hit surface, their up axis along the surface normal.
			dragItem.transform.up = hit.normal;
			dragItem.transform.position = hit.point;
		}
	}

	void SnapItem(bool snap) {
		if (snap) {
			// A random spin about the item's up axis makes repeated placements of one item look
			// different.
			dragItem.transform.RotateAround(dragItem.transform.position, dragItem.transform.up, UnityEngine.Random.Range(0, 360));
			dragItem.Hobble();
		}
		else dragItem.transform.rotation = itemInitialRotation;

		dragItem.transform.SetLayerWithChildren(snap ? worldLayer : uiLayer);

		if (dragItem.stage == BribraBreadMakingStage.PickBread && bribraBreadBase != null) {//Toggle bread base, zoek bribraBread, reset vullingen
			// While a new bread hovers snapped over the scene the old base is hidden, and it
			// reappears when the drag moves off.
			bribraBreadBase.SetActive(!snap);
			bribraBread = GameObject.FindGameObjectWithTag("Target");

			// Snapping a bread resets the filling count to zero; unsnapping leaves it unchanged.
			nrFillings = snap ? 0 : nrFillings;
		}
	}

	void DropItem(bool snapped){
		dragItem.Highlighted = false;

		if (!snapped) Discard(dragItem.gameObject);
		else {
			ToggleColliders(dragItem.gameObject, true);
			dragItem.Hobble();

			// Toppings go on the collision layer only when allowItemsOnItems is set, which lets
			// later drags hit and stack on them.
			if (allowItemsOnItems || dragItem.stage == BribraBreadMakingStage.PickBread)	dragItem.transform.SetLayerWithChildren(bribraBreadCollisionLayer);

			if(dragItem.stage == BribraBreadMakingStage.PickBread){
				dragItem.Highlighted = false;

				if (bribraBreadBase) { //Discard bread if already placed
					// A bread that already has toppings is never swapped: the new bread is removed
					// and the old one shown again.
					if (BribraBreadIsDecorated) {
						Destroy(dragItem.gameObject);
						bribraBreadBase.SetActive(true);
						dragItem = null;
						dragging = false;
						// This early return skips the GUI refresh.
						return;
					} else Destroy(bribraBreadBase);
				}

				// The new bread becomes the base: its closed top part is hidden and its open part
				// shown, so toppings can be toggled inside.
				bribraBreadBase = dragItem.gameObject;
				var bribraBreadTypeObj = bribraBreadBase.FindChild(bribraBreadBase.name);

				GameObject bribraBreadUpObj = bribraBreadTypeObj.FindChild(bribraBreadBase.name + "Up");
				if (bribraBreadUpObj != null) bribraBreadUpObj.SetActive(false);
				bribraBreadUpObj.GetComponent<MeshRenderer>().enabled = false;
				GameObject bribraBreadOpenObj = bribraBreadTypeObj.FindChild(bribraBreadBase.name + "Open");
				if (bribraBreadOpenObj != null) bribraBreadOpenObj.SetActive(true);
				bribraBreadOpenObj.GetComponent<MeshRenderer>().enabled = true;
			} else AddMouseOverListeners(dragItem.GetComponent<BribraBreadDecorationItem>());
		}

		dragItem = null;
		dragging = false;
		UpdateGui();
	}

	void AddMouseOverListeners(BribraBreadDecorationItem item) {
		var firstChild = item.transform.Cast<Transform>().FirstOrDefault();
		// Returns early when the item has no children or already has a handler, so dropping a
		// placed item again does not add a second set.
		if (!firstChild || firstChild.GetComponent<BribraBreadItemMouseHandler>()) return;				//Checken of item wel child heeft en die child nog niet handler heeft

		foreach (Transform child in item.transform) {
			BribraBreadItemMouseHandler handler = child.gameObject.AddComponent<BribraBreadItemMouseHandler>();
			handler.item = item;
			// Each direct child gets a handler that refers back to the item and to this controller
			// object.
			handler.target = this.gameObject;
		}
	}
	#endregion

	#region camera logic
	void CameraLogic() {
		if (mouseOverItem || dragging) return;
		bool lmb = Input.GetMouseButton(0);
		Vector3 curMousePos = Input.mousePosition;
		// Mouse movement since the last frame, as previous minus current; moving 20 pixels right
		// gives x = -20 and turns the scene by -10 degrees.
		Vector3 dragVector = previousMousePos - curMousePos;

		// Both the current and previous frame must have the button down, so a new press does not
		// rotate using a stale previous position.
		if (lmb && lmbWasDown) {
			rotateParent.Rotate(-dragVector.y * camDragSensitivity, 0, 0, Space.Self);
			sceneContainer.Rotate(0, dragVector.x * camDragSensitivity, 0, Space.Self);
		}

		Vector3 rotVec = rotateParent.rotation.eulerAngles;
		// eulerAngles.x lies in 0 to 360, so any tilt below 270 with y at 0 is reset to level; a
		// tilt of 10 degrees snaps back to 0.
		if (rotVec.x < rotateLimit && rotVec.y == 0) rotateParent.rotation = Quaternion.Euler(0, 0, 0); //Checken of op hoek van 90 bovenliggend bakje al naar beneden kijkt, behalve wanneer bribrabreadcontainer tegenover camera staat
		// A y of 180 shows the Euler decomposition has flipped past the tilt limit; the tilt is
		// then held at 270.
		if (rotVec.y == 180) rotateParent.rotation = Quaternion.Euler(rotateLimit, 0, 0); //Ook tegengestelde kant checken net zoals hierboven beschreven

		previousMousePos = curMousePos;
		lmbWasDown = lmb;
	}

	void RotateOnMouseOver() {
		if (!mouseOverItem) return;
	
		var tr = mouseOverItem.transform;
		// Spins the hovered item about its own up axis at 30 degrees per second, the negative
		// speed turning it the other way.
		tr.RotateAround(tr.position, tr.up, Time.deltaTime * mouseOverRotateSpeed);
	}
	#endregion

	#region button logic
	public void OnItemMouseDown() {		//Bij linkerklik
		// Requires a hovered, non-discarded item, the left button alone, and no open question
		// panel.
		if (!mouseOverItem || 
			mouseOverItem.gameObject.layer == LayerMask.NameToLayer(discardLayer) ||
			!Input.GetMouseButton(0) ||
			Input.GetMouseButton(1) || 
			Input.GetMouseButton(2) || 
			busy) return;

		//Enabling & disabling of child objects
		if (currentStage == BribraBreadMakingStage.PickDecoration || currentStage == BribraBreadMakingStage.PickIngredients || currentStage == BribraBreadMakingStage.PickSauce) {
			if (bribraBread == null) bribraBread = GameObject.FindGameObjectWithTag("Target");

			var bribraBreadTypeObj = bribraBread.FindChild(bribraBread.name);
			string toSearch = mouseOverItem.gameObject.name;
			GameObject activeObj = bribraBreadTypeObj.FindChild(toSearch); //Bribrabread type fruitcontainer vinden
			// In these three stages a click toggles the part with the same name under the bread,
			// instead of dragging it.
			activeObj.SetActive(!activeObj.activeSelf);

			if (currentStage == BribraBreadMakingStage.PickIngredients) {
				// Turning a filling on adds one and turning it off removes one, then the GUI
				// refreshes so the next button reflects the minimum.
				nrFillings += activeObj.activeSelf ? 1 : -1;
				UpdateGui();
			}
			if(currentStage == BribraBreadMakingStage.PickSauce) DisableOtherSauces(toSearch);

			return;
		}

		//Dragging
		if (dragItem != null) DropItem(false);
		GameObject draggableObj = Instantiate(mouseOverItem.gameObject, mouseOverItem.transform.position, mouseOverItem.transform.rotation) as GameObject;
		draggableObj.name = mouseOverItem.name;
		dragItem = draggableObj.GetComponent<BribraBreadDecorationItem>();
		dragItem.GetComponent<ActorHighlight>().Pulse = false;
		// Bread clones go directly under the scene container; other items share one container per
		// item name, created on first use.
		Transform container = mouseOverItem.stage == BribraBreadMakingStage.PickBread ? sceneContainer : sceneContainer.Find(draggableObj.name) ?? CreatePrefabContainer(draggableObj.name);
		dragItem.transform.parent = container;
		dragItem.transform.localScale = Vector3.one;
		dragging = true;
		mouseOverItem.Highlighted = false;
	}

	void DisableOtherSauces(string choosenSauce) {
		if (bribraBread == null) bribraBread = GameObject.FindGameObjectWithTag("Target");
		var bribraBreadTypeObj = bribraBread.FindChild(bribraBread.name);
		foreach (string s in sauces) {
			// Every sauce except the chosen one is switched off, so at most one sauce stays
			// active.
			if (s == choosenSauce) continue;
			GameObject saucePuf = bribraBreadTypeObj.FindChild(s);
			saucePuf.SetActive(false);
		}
	}

	public void OnItemMouseEnter(GameObject sender) {
		mouseOverItem = sender.GetComponentInChildren<BribraBreadDecorationItem>();
		mouseOverItem.Highlighted = true;
	}

	public void OnItemMouseExit() {
		if (mouseOverItem == null) return;
		mouseOverItem.Highlighted = false;
		mouseOverItem = null;
	}

	/// <summary>
	/// Picks up an already placed item as the drag item, so DragLogic moves it again.
	/// </summary>
	void OnPlacedItemMouseDown(BribraBreadDecorationItem sender) {	//move placed item
		dragItem = sender;
		dragItem.transform.localScale = Vector3.one;
		dragging = true;
	}

	public void OnNextStateButton() {
		if (busy) return;
		int numOnPage = 0;
		// With numOnPage at 0 the stage branch runs, advancing to the next stage at page 0.
		if (numOnPage > 0) currentPage++;
		else {
			currentStage = (BribraBreadMakingStage)(currentStage + 1);
			currentPage = 0;
		}
		UpdateGui();
	}

	public void OnPreviousStateButton() {
		if (busy) return;
		if (currentPage > 0) currentPage--;
		else {
			currentStage = (BribraBreadMakingStage)(currentStage - 1);
			int numOnPage = 0;
			// Jumps to the last page of the earlier stage; 7 items would give (7 - 1) / 6 = page
			// 1, while 0 items give page 0.
			currentPage = numOnPage == 0 ? 0 : (numOnPage - 1) / (columns * rows);
		}
		UpdateGui();
	}

	public void OnFinishedButton() {
		ShowMessage(BribraBreadMessage.FinishedMessage);
	}

	public void OnCloseButton() {
		// In the decoration stage, closing asks whether the player is done and saves on yes;
		// otherwise it asks whether to leave without saving.
		if (currentStage == BribraBreadMakingStage.PickDecoration) ShowMessage(BribraBreadMessage.FinishedMessage);
		else {
			ShowMessage(BribraBreadMessage.NotFinishedMessage);
		}
	}

	public void OnDoneAnswered(IPanelController controller) {
		UGUIQuestion question = controller as UGUIQuestion;
		if (question != null) {
			if (question.Answer == QuestionPanelAnswers.Yes) {
				SaveBribraBread();
				BroadcastGameEnded();
			}
		}
		// busy is cleared for any answer, including when the controller is not a question panel,
		// so input resumes.
		busy = false;
	}

	public void OnBackAnswered(IPanelController controller) {
		UGUIQuestion question = controller as UGUIQuestion;
		if (question != null) {
			if (question.Answer == QuestionPanelAnswers.Yes) {
				BroadcastGameEnded();
			}
		}
		busy = false;
	}

	void BroadcastGameEnded() {
		var gameParams = ScriptableObject.CreateInstance<GameParams>();
		// The end of this game is broadcast with API reporting turned off.
		gameParams.ReportToAPI = false;
		Messenger.Broadcast<GameParams>(Messages.GameEnded, gameParams);
	}
	#endregion

	public bool IsLoadableLoaded { get { return finishedLoading; } }
	/// <summary>
	/// Tells GameController to unregister this loadable once loading has finished.
	/// </summary>
	public bool UnregisterWhenFinished { get { return true; } }
}
