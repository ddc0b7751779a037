using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.UI;
using Actor = Lornevel.Story.Actor;
using Scene = UnityEngine.SceneManagement.Scene;

public class PieController : MonoBehaviour, ISceneLoadable {

    #region Statics
    /// The initial rotation of an item in the world
    static readonly Quaternion itemInitialRotation = Quaternion.Euler(-10, 0, 0);
    /// The amount of columns items are spawned in
    static readonly int columns = 2;
    /// The amount of rows items are spawned in
    static readonly int rows = 3;
    /// The amount of decorations allowed on the pie
    static readonly int decorationLimit = 50;
    /// The depth offset of an item that is still dragged
    static readonly Vector3 dragDepthOffset = new Vector3(0, 0, -1.5f);
    /// The offset between two items in a grid
    static readonly Vector3 pieGridOffset = new Vector3(120, -123, 120);
    // The rotation of an item in the grid
    static readonly Vector3 fruitGridRotation = new Vector3(-90, 0, 0);
    // The offset of the items in the fruit grid
    static readonly float fruitGridOffset = 20;
    /// The rotation speed of a mouseovered item
    static readonly float mouseOverRotateSpeed = -30;
    /// The modifier from mouse drag > scene rotation
    static readonly float camDragSensitivity = 0.5f;
    /// The angle at which the rotation of the scene should just snap to level
    static readonly float rotateLimit = 270;
    /// The maximum throw force of an item if discarded
    static readonly float itemDropMaxForce = 2.0f;

    /// The layer at which items are spawned in the world
    static readonly string uiLayer = "Obstacles";
    /// The layer at which items are shown in the UI
    static readonly string worldLayer = "Default";
    /// The layer at which items react to raycasts
    static readonly string pieCollisionLayer = "Obstacles";
    /// The layer an item gets to when it is discarded
    static readonly string discardLayer = "Ignore Raycast";
    /// The name of an item that is considered to be a plate
    static readonly string plateName = "Plate";
    /// The name of an item that is considered to be a cherry
    static readonly string cherryName = "Cherry";
    #endregion

    #region Inspector
    /// The items to spawn
    public List<string> pieItemNames;
    /// Whether or not to permit placing an item on top of an item
    public bool allowItemsOnItems;

    /// The parent container of all spawned items
    public Transform sceneContainer;
    /// The parent container of the scene container
    public Transform rotateParent;
    /// The parent container of all spawned gui items
    public Transform guiPanel;

    /// The 3D scene cam to perform raycast checks in the pie game
    public Camera sceneCam;
    /// The UI cam to check screen positions in the pie game
    public Camera uiCam;

    /// The prefab for a spawned gui item
    public GameObject guiItemContainer;
    /// The dimension of the pie
    public GameObject bgCollider;
	/// The gui button to go to the next buildstate
    public GameObject nextPageButton;
    /// The gui button to go to the previous buildstate
    public GameObject previousPageButton;
    /// The gui button to finish and save your creation
    public GameObject finishedButton;
    /// The text gui object that contains task information
    public GameObject text;
    #endregion

    #region Private fields
    /// The currently active making stage
    PieMakingStage currentStage;
    private PieMakingStage currentGuiStage = PieMakingStage.UNINITED;
    /// The list of prefabs to spawn in (filled by definitions in inspector)
    List<PieDecorationItem> itemPrefabs = new List<PieDecorationItem>();
    /// The previous mouse position for camera movement
    Vector3 previousMousePos;
    /// The currently selected pie base
    GameObject pieBase;
    /// The currently spawned pie items
    List<GameObject> guiItems = new List<GameObject>();
    // The current gui page
    int currentPage;
    int currentGuiPage;
    int pieMask = -1;
    /// The amount of decorations on the pie
    int nrDecorations;
    // The item that the mouse is currently over
    PieDecorationItem mouseOverItem;
    // The item that was selected to drag around
    PieDecorationItem dragItem;
    // Whether or not an item is currently dragged
    bool dragging;
    /// Whether or not the item was snapped in the last frame
    bool wasSnapped;
    /// Whether or not the left mouse button was down in the last frame
    bool lmbWasDown;
    /// Whether or not the components and data finished loading
    bool finishedLoading;
    /// Whether or not the controller is busy (mostly asking for confirmation)
    bool busy;
    #endregion

    #region Computed props
    /// The mask of the pie collision layer
    int PieMask
    {
        get {
            // Cached on first use; -1 marks "not yet computed". Example: layer 8 gives mask 256.
            if (pieMask == -1) {
                return pieMask = 1 << LayerMask.NameToLayer(pieCollisionLayer);
            }
            return pieMask;
        }
    }
    bool PieIsDecorated
    {
        // Any non-base item under the scene container, even inside a per-item container, counts as
        // decoration.
        get { return sceneContainer.Cast<Transform>().Any(t => {
            var item = t.GetComponentInChildren<PieDecorationItem>();
            return item && item.stage != PieMakingStage.PickBase; }); }
    }
    #endregion
    #region ISceneLoadable
    public static string PieAssetbundlePath
    {
        get { return string.Format("{0}PieGameAssets.assetbundle", PathInfo.AssetbundleBaseURL); }
    }

    public bool IsLoadableLoaded
    {
        get { return finishedLoading; }
    }

    public bool UnregisterWhenFinished
    {
        get { return true; }
    }
    #endregion

    void Start() {
        GameController.Instance.RegisterLoadable(this);
        StartCoroutine(StartPieGame(true));
    }

    IEnumerator StartPieGame(bool checkBackpack) {
        finishedButton.SetActive(false);
        yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(PieAssetbundlePath));
        var bundle = AssetBundleManager.Instance.GetAssetBundle(PieAssetbundlePath);
        if (checkBackpack) {
            while (!GameController.Story.ActorMan.AreActorsStarted) {
                yield return null;
            }
            // Backpack items can only be read once actors are started, hence the wait above.
            pieItemNames.AddRange(GameController.Story.BackPack.GetActorsWithBool("piegameitem"));
        }
        InstantiatePrefabs(bundle);
        UpdateGui();
        finishedLoading = true;
    }

    /// Grab and instantiate prefabs to match item names
    void InstantiatePrefabs(AssetBundle bundle) {
        var container = new GameObject("_PrefabContainer");
        // Prefab copies live under an inactive parent so they never render or run while serving as
        // templates.
        container.SetActive(false);
        foreach (var itemName in pieItemNames) {
            var gameObj = bundle.LoadAsset(itemName, typeof(GameObject)) as GameObject;
            if (!gameObj) continue;
            var obj = Instantiate(gameObj);
            // Strips the 7-character "(Clone)" suffix Unity appends, so names match the bundle
            // names used for containers and saving.
            obj.name = obj.name.Remove(obj.name.Length - 7);
            obj.transform.parent = container.transform;
            itemPrefabs.Add(obj.GetComponent<PieDecorationItem>());
        }
    }

    /// Perform updates based on the new state
    void UpdateGui()
    {
        // Update button visibilities
        nextPageButton.SetActive(currentStage != PieMakingStage.PickDecoration && pieBase);
        // Stage is an int-backed enum; stage 0 has no previous stage.
        previousPageButton.SetActive((int)currentStage > 0);
        if (currentStage == PieMakingStage.PickDecoration) {
            finishedButton.SetActive(true);
        }

        // Update text above the gui button list
        string newStageString = "Number" + ((int)currentStage + 1);
        switch (newStageString)
        {
            case "Number1":
                text.GetComponent<Text>().text = TextLocalization.Get("piegame_chooseyourpieshape");
                break;
            case "Number2":
                text.GetComponent<Text>().text = TextLocalization.Get("piegame_choosefrombackpack");
                break;
            case "Number3":
                text.GetComponent<Text>().text = TextLocalization.Get("piegame_decorate");
                break;
        }

        // Reinit, gui items if state is different than before
        ShowGuiItems(currentStage, currentPage);
    }

    /// Destroy and recreate gui items based on input
    void ShowGuiItems(PieMakingStage stage, int page) {
        // Rebuilding is skipped when stage and page are unchanged, so calling UpdateGui every drop
        // costs nothing.
        if (currentGuiStage == stage && currentGuiPage == page) return;
        // Destroy old gui items
        guiItems.ForEach(i => Destroy(i));
        guiItems.Clear();
        // Add new gui items
        var gridXIndex = 0;
        var gridYIndex = 0;
        var itemsToInit =
            itemPrefabs.Where(p => p.stage == stage)
            .Skip(page * (columns * rows))
            .Take(columns * rows);
        foreach (var item in itemsToInit) {
            GameObject gridItem = Instantiate(guiItemContainer);
            gridItem.name = item.name + " parent";
            gridItem.SetActive(true);
            gridItem.transform.parent = guiPanel;
            gridItem.transform.localPosition = guiItemContainer.transform.localPosition;
            gridItem.transform.localScale = guiItemContainer.transform.localScale;
            // Position item in grid
            var pos = new Vector3(gridXIndex * pieGridOffset.x, gridYIndex * pieGridOffset.y, gridYIndex * pieGridOffset.z);
            if (++gridXIndex == columns) {
                gridXIndex = 0;
                gridYIndex++;
            }
            gridItem.transform.localPosition = gridItem.transform.localPosition + pos;

            // Instantiate 'real' object in container
            var itemCopy = Instantiate(item.gameObject);
            itemCopy.name = item.gameObject.name;
            
            // Set up item copy
            ToggleColliders(itemCopy, false);
            itemCopy.transform.parent = gridItem.transform;
            itemCopy.transform.localPosition = Vector3.zero;
            itemCopy.transform.localScale = Vector3.one * item.guiScale;
            itemCopy.transform.rotation = itemInitialRotation;
            // Set up container
            gridItem.SetLayerWithChildren(uiLayer);
            guiItems.Add(gridItem);
            // Special case: fruits should be accessed from the top, because they don't fit on the stick
            if (item.stage == PieMakingStage.PickFruit && itemCopy.name != cherryName) {
                // Applied after the initial rotation so the fruit is tilted a further -90 on X,
                // showing its top.
                itemCopy.transform.rotation = Quaternion.Euler(itemCopy.transform.rotation.eulerAngles + fruitGridRotation);
                itemCopy.transform.localPosition = itemCopy.transform.localPosition + Vector3.up * fruitGridOffset;
            }
        }
        currentGuiStage = stage;
        currentGuiPage = page;
    }

    /// Create and save a json object from the created pie
    void SavePie()
    {
        // Containers whose items were all discarded are removed first so they aren't saved as
        // empty links.
        RemoveEmptyPrefabContainers();
        // Saved rotations and positions are world values, so the view rotation is reset to avoid
        // baking it in.
        rotateParent.rotation = Quaternion.identity;
        JSONObject json = new JSONObject();
        JSONArray itemData = new JSONArray();
        // Save attached games
        List<string> gameItems = new List<string>();
        foreach (Transform child in sceneContainer) {
            // Handle generic child
            if (child.name == plateName) continue; // handled via decoration stage
            var pieItem = child.GetComponent<PieDecorationItem>();
            if (pieItem && pieItem.stage == PieMakingStage.PickBase) {
                json.Add("id", child.name);
                json.Add("r", child.transform.rotation.ToJString());
                continue;
            }
            // A container with no items adds nothing and is not reported as a used backpack item.
            if (child.childCount == 0) continue;
            // Handle decorations
            JSONObject link = new JSONObject();
            link.Add("id", child.name);
            gameItems.Add(child.name);
            JSONArray itemEntries = new JSONArray();
            foreach (Transform prefab in child.transform) {
                JSONObject entry = new JSONObject();
                entry.Add("p", prefab.position.ToJString());
                entry.Add("r", prefab.rotation.ToJString());
                itemEntries.Add(entry);
            }
            link.Add("items", itemEntries);
            itemData.Add(link);
        }
        json.Add("deco", itemData);
        // Check if a pie actor already exists and overwrite its data with the
        // new pie. If one doesn't exist, create one.
        Actor pieActor = GameController.Story.ActorMan.FindActorByName("Pie");
        if (pieActor != null) {
            // The existing Pie actor is duplicated for the refectorium scene and the copy receives
            // the data; the original is untouched.
            Actor pieActorCopy = GameController.Story.ActorMan.CreateDuplicate(pieActor.Id, "GeneratePie", "PieSpawn", GlobalNames.RefectoriumSceneName);
            pieActorCopy.State.SetObject("piedata", json);
        }
        else {
            Debug.LogError("Error saving pie! Pieactor not found");
        }
        // Remove food backpack items
        GameController.Story.BackPack.UseFoodGameItems(gameItems);
        Actions.PressedButtonAction("MadePie");
    }

    /// Open a question panel to start conversation canvas and return to story
    void ShowMessage(PieMessage message)
    {
        switch (message)
        {
            case PieMessage.FinishedMessage:
                UIController.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams() { Text = TextLocalization.Get("piegame_areyoudone") }, OnDoneAnswered);
                // busy blocks buttons and new drags until an answer handler clears it.
                busy = true;
                break;
            case PieMessage.NotFinishedMessage:
                UIController.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams() { Text = TextLocalization.Get("piegame_goback") }, OnBackAnswered);
                busy = true;
                break;
        }
    }
    
    /// Toggle colliders in children of obj
    static void ToggleColliders(GameObject obj, bool enable) {
        foreach (var c in obj.GetComponentsInChildren<Collider>()) {
            c.enabled = enable;
        }
    }

    /// Create a container to which all instances of a specific obj should be parented
    Transform CreatePrefabContainer(string containerName) {
        var containerObj = new GameObject(containerName);
        containerObj.transform.parent = sceneContainer;
        return containerObj.transform;
    }

    /// Remove (bg) containers for which there are no items
    void RemoveEmptyPrefabContainers() {
        foreach (var container in sceneContainer.Cast<Transform>().Where(t => t.childCount == 0)) {
            Destroy(container.gameObject);
        }
    }

    /// Remove all items not part of the pie
    void ClearStage() {
        // Only items inside decoration containers are discarded; the plate and the base itself
        // stay.
        sceneContainer.Cast<Transform>()
            .Where(t => t.name != plateName && t != pieBase.transform )
            .SelectMany(t => t.Cast<Transform>())
            .ToList()
            .ForEach(t => Discard(t.gameObject));
        nrDecorations = 0;
        finishedButton.SetActive(false);
    }

    // Discard an object by setting its layer and flinging it in a random direction
    static void Discard(GameObject obj) {
        // Objects without a PieDecorationItem are ignored, so stray children are never flung.
        if (obj == null || obj.GetComponent<PieDecorationItem>() == null) return;
        obj.GetComponent<PieDecorationItem>().Highlighted = false;
        ToggleColliders(obj, false);
        obj.SetLayerWithChildren(discardLayer);
        // The first child gets the Rigidbody; a childless object would throw here.
        var child = obj.transform.Cast<Transform>().First().gameObject;
        var rb = child.AddComponent<Rigidbody>();
        // X force ranges -0.5 to 0.5 and Y 0 to 2 with the max of 2; it is applied up to 2 units
        // off the object's centre so it spins.
        rb.AddForceAtPosition(new Vector3(itemDropMaxForce / 4 - UnityEngine.Random.value * (itemDropMaxForce / 2), UnityEngine.Random.value * itemDropMaxForce),
            obj.transform.position + new Vector3(-2 + UnityEngine.Random.value * 4, -2 + UnityEngine.Random.value * 4, -2 + UnityEngine.Random.value * 4),
            ForceMode.Impulse);
        // Detached so it no longer counts as part of the pie, then destroyed 2 seconds later after
        // the fling.
        obj.transform.parent = null;
        Destroy(obj, 2);
    }
    
    void Update() {
        DragLogic();
        CameraLogic();
        RotateOnMouseOver();
    }
    /// Logic present only when an item is actually dragged
    void DragLogic()
    {
        if (!dragging) return;

        RaycastHit hit;
        var didHit = Physics.Raycast(sceneCam.ScreenPointToRay(Input.mousePosition), out hit, sceneCam.farClipPlane, PieMask);
        // A base snaps anywhere the ray hits; decorations snap only when they hit something other
        // than the background collider.
        var snapped = didHit && (dragItem.stage == PieMakingStage.PickBase || hit.collider.gameObject != bgCollider);

        // Perform transform
        PositionDragItem(snapped, hit);
        // Snap side effects like spin, bounce and layer change run only on the frame the snap
        // state flips.
        if (snapped != wasSnapped) {
            SnapItem(snapped);
        } 

        // Finish drag
        if (Input.GetMouseButtonUp(0)) {
            DropItem(snapped);
        }

        wasSnapped = snapped;
    }

    void PositionDragItem(bool snap, RaycastHit hit) {
        if (!snap) {
            // While unsnapped the item follows the cursor in UI space, pulled 1.5 units towards
            // the camera.
            dragItem.transform.position = uiCam.ScreenToWorldPoint(Input.mousePosition) + dragDepthOffset;

        } else {
            if (dragItem.stage == PieMakingStage.PickBase) {
                dragItem.transform.up = sceneContainer.transform.up;
                dragItem.transform.position = sceneContainer.transform.position;
            } else {
                dragItem.transform.up = hit.normal;
                dragItem.transform.position = hit.point;
            }
        }
    }
    
    /// Logic for apply/release snapping (based on changes to the current snap state)
    void SnapItem(bool snap) {
        if (snap) {
            // Apply random spin around the 'up' axis on snap
            dragItem.transform.RotateAround(dragItem.transform.position, dragItem.transform.up, UnityEngine.Random.Range(0f, 360f));
            // Simulate a small bounce
            dragItem.Hobble();
        } else {
            // Reset rotation
            dragItem.transform.rotation = itemInitialRotation;
        }
        dragItem.transform.SetLayerWithChildren(snap ? worldLayer : uiLayer);
        // Disable pie base if it is being moved out of a slot
        if (dragItem.stage == PieMakingStage.PickBase && pieBase) {
            // The existing base is hidden while a new base hovers in its slot and shown again once
            // it leaves.
            pieBase.SetActive(!snap);
        }
    }

    /// Make a decision on whether or not to discard an item
    void DropItem(bool snapped) {
        dragItem.Highlighted = false;
        if (!snapped) {
            Discard(dragItem.gameObject);
        } else {
            // Item is snapped and can be released on the pie
            ToggleColliders(this.dragItem.gameObject, true);
            dragItem.Hobble();
            // Only items on the collision layer take raycasts, so decorations become surfaces just
            // when stacking is allowed.
            if (allowItemsOnItems || dragItem.stage == PieMakingStage.PickBase) {
                dragItem.transform.SetLayerWithChildren(pieCollisionLayer);
            }
            if (dragItem.stage == PieMakingStage.PickBase) {
                dragItem.Highlighted = false;
                // Base replacement
                if (pieBase) {
                    // You can't replace a base once you put a decoration on it
                    if (PieIsDecorated) {
                        this.dragging = false;
                        Destroy(pieBase);
                        dragItem.gameObject.SetActive(true);
                        pieBase = dragItem.gameObject;
                        dragItem = null;
                        ClearStage();
                        return;
                    }
                    Destroy(pieBase);
                }
                pieBase = dragItem.gameObject;
            } else {
                // Add functionality to decoration (logic to eat / 'rotate' item)
                AddMouseOverListeners(dragItem.GetComponent<PieDecorationItem>());
                // Counts towards the 50-item limit; picking an item up again lowers the count.
                nrDecorations++;
            }
        }

        this.dragItem = null;
        this.dragging = false;
        UpdateGui();
    }

    /// Do setup on an item that replaces the scene instance
    void AddMouseOverListeners(PieDecorationItem item) {
        var attachedChild = item.transform.Cast<Transform>().FirstOrDefault();
        // Handlers are added once; an item already set up, or one with no children, is left alone.
        if (!attachedChild || attachedChild.GetComponent<PieItemMouseHandler>()) return;

        foreach (Transform child in item.transform) {
            var handler = child.gameObject.AddComponent<PieItemMouseHandler>();
            handler.item = item;
            handler.target = gameObject;
        }
    }
    
    /// Logic for moving the camera while it is not busy with something else
    void CameraLogic() {
        // The view only rotates when no item is hovered or dragged.
        if (mouseOverItem || dragging) return;
        var lmbDown = Input.GetMouseButton(0);
        var mousePos = Input.mousePosition;
        var deltaMousePos = previousMousePos - mousePos;

        // Needs the button held on the previous frame too, so the first pressed frame uses no
        // stale mouse delta.
        if (lmbDown && lmbWasDown) {
            rotateParent.Rotate(-deltaMousePos.y * camDragSensitivity, 0, 0, Space.Self);
            sceneContainer.Rotate(0, deltaMousePos.x * camDragSensitivity, 0, Space.Self);
        }

        // Snap camera to idle state
        var camAngles = rotateParent.rotation.eulerAngles;
        // Pitch below 270 with no yaw counts as tilted too far and resets to level.
        if (camAngles.x < rotateLimit && camAngles.y == 0) {
            rotateParent.rotation = Quaternion.Euler(0,0,0);
        }
        // Pitching past vertical flips Euler yaw to 180; the view then clamps to 270 on X.
        if (camAngles.y == 180) {
            rotateParent.rotation = Quaternion.Euler(rotateLimit, 0, 0);
        }
        previousMousePos = mousePos;
        lmbWasDown = lmbDown;
    }

    /// Apply rotation to mouseovered item
    void RotateOnMouseOver() {
        if (!mouseOverItem) {
            return;
        }
        var tr = mouseOverItem.transform;
        tr.RotateAround(tr.position, tr.up, Time.deltaTime * mouseOverRotateSpeed);
    }
    #region Event listeners
    /// Handler to spawn/drag items around
    public void OnItemMouseDown() {
        if (!mouseOverItem || 
            mouseOverItem.gameObject.layer == LayerMask.NameToLayer(discardLayer) ||
            !Input.GetMouseButton(0) ||
            Input.GetMouseButton(1) ||
            Input.GetMouseButton(2) ||
            busy)
        {
            return;
        }
        // A second touch counts as a pinch, not a pick.
        if (Application.isMobilePlatform && Input.touchCount > 1) {
            // Pinch gesture
            return;
        }
		// Disallow owerdecorating
		if (nrDecorations >= decorationLimit) {
			return;
		}
        // Create new object of same type (not bg)
        var obj = Instantiate(mouseOverItem.gameObject,
            mouseOverItem.transform.position,
            mouseOverItem.transform.rotation);
        obj.name = mouseOverItem.name;

        dragItem = obj.GetComponent<PieDecorationItem>();
        dragItem.GetComponent<ActorHighlight>().Pulse = false;
        // Bases go straight under the scene container; other items are grouped into a container
        // per item name, created on first use.
        var container = mouseOverItem.stage == PieMakingStage.PickBase ? sceneContainer 
            : sceneContainer.Find(obj.name) ?? CreatePrefabContainer(obj.name);
        dragItem.transform.parent = container;
        dragItem.transform.localScale = Vector3.one;
        dragging = true;
        mouseOverItem.Highlighted = false;
    }

    public void OnItemMouseEnter(GameObject sender) {
        mouseOverItem = sender.GetComponentInChildren<PieDecorationItem>();
        mouseOverItem.Highlighted = true;
    }

    public void OnItemMouseExit() {
        if (mouseOverItem == null) return;
        mouseOverItem.Highlighted = false;
        mouseOverItem = null;
    }

    /// Pick up a placed item
    public void OnPlacedItemMouseDown(PieDecorationItem sender) {
        // The item was counted when placed; the count goes back up only if it is dropped onto the
        // pie again.
        nrDecorations--;
        dragItem = sender;
        dragItem.transform.localScale = Vector3.one;
        dragging = true;
    }
    
    /// Go to next pie making state
    public void OnNextStateButton() {
        if (busy) {
            return;
        }
        // Advances a page while the current stage has more items, otherwise moves to the next
        // stage's first page.
        var itemsLeft = itemPrefabs.Where(p => p.stage == currentStage)
            .Skip((currentPage + 1) * (columns * rows))
            .Take(columns * rows).Count();
        if (itemsLeft > 0) {
            currentPage++;
        } else {
            currentStage = currentStage + 1;
            currentPage = 0;
        }
        UpdateGui();
    }

    /// Go to previous pie making state
    public void OnPreviousStateButton() {
        if (busy) {
            return;
        }
        if (currentPage > 0) {
            currentPage--;
        } else {
            currentStage = currentStage - 1;
            var nrPages = itemPrefabs.Count(p => p.stage == currentStage);
            // Opens the last page of the earlier stage. Example: 7 items give page (7-1)/6 = 1.
            currentPage = nrPages == 0 ? 0 : (nrPages - 1) / (columns * rows);
        }
        UpdateGui();
    }

    /// Ask question if pie was finished
    public void OnFinishedButton() {
        if (busy) {
            return;
        }
        ShowMessage(PieMessage.FinishedMessage);
    }

    /// The 'X' button asks to leave prompt
    public void OnCloseButton() {
        if (busy) return;
        if (currentStage == PieMakingStage.PickDecoration) {
            ShowMessage(PieMessage.FinishedMessage);
        } else {
            ShowMessage(PieMessage.NotFinishedMessage);
        }
    }

    public void OnDoneAnswered(IPanelController controller)
    {
        UGUIQuestion question = controller as UGUIQuestion;
        if (question != null && question.Answer == QuestionPanelAnswers.Yes)
        {
            SavePie();
            BroadcastGameEnded();
            finishedButton.SetActive(false);
        }
        
        // Cleared on any answer, including No or a missing question panel, so the game is usable
        // again.
        busy = false;
    }

    public void OnBackAnswered(IPanelController controller)
    {
        UGUIQuestion question = controller as UGUIQuestion;
        if (question != null && question.Answer == QuestionPanelAnswers.Yes)
        {
            BroadcastGameEnded();
            finishedButton.SetActive(false);
        }
        
        busy = false;
    }

    void BroadcastGameEnded()
    {
        GameParams gameParams = ScriptableObject.CreateInstance<GameParams>();
        // The ended game is broadcast without being reported to the API.
        gameParams.ReportToAPI = false;
        Messenger.Broadcast(Messages.GameEnded, gameParams);
    }
    #endregion
    #region Message enum

    enum PieMessage { FinishedMessage, NotFinishedMessage }
    #endregion
}
