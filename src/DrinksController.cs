/*
 * Runs a three-stage cocktail minigame: the player drags a glass into the scene, clicks bottles to
 * fill it, then toggles decorations, and on finishing the result is stored as JSON on a story
 * actor. Start downloads the asset bundle and appends backpack item names. It clones each named
 * prefab into a hidden container, and UpdateGui builds the item grid for the current stage from
 * those clones. Every frame Update runs dragging, camera orbiting and hover spinning, while the
 * public OnItemMouse handlers set mouseOverItem and OnItemMouseDown picks the action for the
 * stage. The busy flag is set while a question panel is open and cleared in the answer callbacks;
 * while set, it blocks clicks and page buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DrinksController : MonoBehaviour, ISceneLoadable
{
    /// <summary>
    /// Clones of every bundle prefab named in cocktailItemNames, kept under an inactive container;
    /// ShowGuiItems filters them by stage and clones them again for the grid.
    /// </summary>
    private readonly List<DrinksDecorationItem> itemPrefabs = new List<DrinksDecorationItem>();
    /// <summary>
    /// Tilt applied to GUI copies and to a drag item that is not snapped, and restored when a
    /// dragged item leaves a snap surface.
    /// </summary>
    private readonly static Quaternion itemInitialRotation = Quaternion.Euler(-10f, 0f, 0f);
    /// <summary>
    /// columns * rows (6) caps how many items of one stage appear in the grid.
    /// </summary>
    private readonly static int columns = 2;
    private readonly static int rows = 3;
    private readonly static int amountOfStages = 3;
    /// <summary>
    /// Added to the mouse's world point on the UI camera, so an unsnapped drag item sits 1.5 units
    /// toward negative z.
    /// </summary>
    private readonly static Vector3 dragDepthOffset = new Vector3(0f, 0f, -1.5f);
    /// <summary>
    /// Per-cell spacing: x per column, y and z per row, so each row moves down 123 and back 120 in
    /// the panel's local space.
    /// </summary>
    private readonly static Vector3 CocktailGridOffset = new Vector3(120f, -123f, 120f);
    private readonly static Vector3 fruitGridRotation = new Vector3(-90f, 0f, 0f);
    private readonly static float mouseOverRotateSpeed = -30f;
    private readonly static float camDragSensitivity = 0.5f;
    private readonly static float rotateLimit = 360f;
    private readonly static float fruitGridOffset = 20f;
    private readonly static float itemDropMaxForce = 2f;
    private readonly static string uiLayer = "Obstacles";
    private readonly static string worldLayer = "Default";
    private readonly static string cocktailCollisionLayer = "Obstacles";
    private readonly static string discardLayer = "Ignore Raycast";
    private readonly static string plateName = "Plate";

    /// <summary>
    /// -1 marks the mask as not yet computed; CocktailMask fills it on first use.
    /// </summary>
    private int cocktailMask = -1;
    private readonly List<GameObject> guiItems = new List<GameObject>();
    /// <summary>
    /// UNINITED differs from every real stage, so the first ShowGuiItems call cannot hit its early
    /// return.
    /// </summary>
    private DrinksMakingStage currentGuiStage = DrinksMakingStage.UNINITED;

    /// <summary>
    /// Set in the inspector and extended at start with backpack item names; each entry is looked up
    /// as an asset name in the bundle.
    /// </summary>
    public List<string> cocktailItemNames;
    /// <summary>
    /// When true, placed decorations also move to the collision layer, so later drags can snap onto
    /// them.
    /// </summary>
    public bool allowItemsOnItems;

    public Transform sceneContainer;
    public Transform rotateParent;
    public Transform guiPanel;
    public Camera sceneCam;
    public Camera uiCam;

    public GameObject guiItemContainer;
    public GameObject bgCollider;
    public GameObject nextPageButton;
    public GameObject previousPageButton;
    public GameObject finishedButton;
    public GameObject cocktailGlass;

    public Text stageText;

    public Camera pictureCamera;

    private DrinksMakingStage currentStage;
    private Vector3 previousMousePos;
    private GameObject cocktailBase;
    private int currentPage;
    private int currentGuiPage;
    private DrinksDecorationItem mouseOverItem;
    private DrinksDecorationItem dragItem;
    private bool dragging;
    private bool wasSnapped;
    private bool lmbWasDown;
    private bool finishedLoading;
    /// <summary>
    /// True while a question panel is open; it blocks item clicks and page buttons until an answer
    /// callback clears it.
    /// </summary>
    private bool busy;
    /// <summary>
    /// Counts bottles poured into the glass, from 0 to 3, selecting _Color1 to _Color3 and gating
    /// the next-page button at 3.
    /// </summary>
    private int glassFillStage;
    private Color tweenColor;

    /// <summary>
    /// Time over which a poured colour's alpha rises from 0 toward 0.75 in FadeGlass.
    /// </summary>
    private float _drinkFadeInTimeInSeconds = 0.5F;

    private List<string> cocktailBackpackItemNames;
    
    private int CocktailMask
    {
        get
        {
            // Bit mask for the single collision layer, computed once and cached; e.g. if that
            // layer has index 8 the mask is 1 << 8 = 256.
            return cocktailMask == -1 ? cocktailMask = 1 << LayerMask.NameToLayer(cocktailCollisionLayer) : cocktailMask;
        }
    }

    private bool CocktailIsDecorated
    {
        get
        {
            // True when any top-level child of sceneContainer holds, on itself or a descendant, a
            // DrinksDecorationItem whose stage is not PickGlass, i.e. something besides a glass
            // has been placed.
            return sceneContainer.Cast<Transform>().Any(t =>
            {
                var item = t.GetComponentInChildren<DrinksDecorationItem>();
                return item && item.stage != DrinksMakingStage.PickGlass;
            });
        }
    }

    public static string DrinksAssetbundlePath
    {
        get
        {
            // The same string is used both to download and to fetch the loaded bundle, so the two
            // lookups match.
            return string.Format("{0}DrinksGameAssets.assetbundle", PathInfo.AssetbundleBaseURL);
        }
    }

    void Start()
    {
        // Registered before loading starts, so the loader sees IsLoadableLoaded false until
        // StartCocktailGame sets finishedLoading.
        GameController.Instance.RegisterLoadable(this);
        StartCoroutine(StartCocktailGame(true));
    }

    private IEnumerator StartCocktailGame(bool checkBackpack)
    {
        // Hidden until the last stage, where UpdateGui shows it.
        finishedButton.SetActive(false);

        // Waits for the download coroutine to finish before reading the bundle from the manager.
        yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(DrinksAssetbundlePath));       
        AssetBundle bundle = AssetBundleManager.Instance.GetAssetBundle(DrinksAssetbundlePath);
        if (checkBackpack)
        {
            // Backpack contents come from actors, so this polls once per frame until the actor
            // manager reports them started.
            while (!GameController.Story.ActorMan.AreActorsStarted)
                yield return null;

            cocktailBackpackItemNames = new List<string>();
            cocktailBackpackItemNames.AddRange(GameController.Story.BackPack.GetActorsWithBool("drinksgameitem"));
            // Backpack items flagged with the "drinksgameitem" bool are appended after the
            // inspector names; a name already in the list appears twice and gets two prefab
            // clones.
            cocktailItemNames.AddRange(cocktailBackpackItemNames);
        }
        InstantiatePrefabs(bundle);
        UpdateGui();
        // Set last, so IsLoadableLoaded turns true only after the prefabs and the GUI exist.
        finishedLoading = true;
    }

    void InstantiatePrefabs(AssetBundle bundle)
    {
        var container = new GameObject("_PrefabContainer");
        // The inactive parent keeps the prefab clones out of the visible scene while they can
        // still be copied with Instantiate.
        container.SetActive(false);

        foreach (string name in cocktailItemNames)
        {
            var asset = bundle.LoadAsset(name, typeof(GameObject)) as GameObject;
            // Names with no GameObject asset in the bundle are skipped without error.
            if (!asset) continue;

            var item = Instantiate(asset);
            // Unity appends "(Clone)" (7 characters) to instantiated names; stripping it turns
            // e.g. "lime(Clone)" back into "lime", so later lookups by name, such as FindChild in
            // PickDecoration and the per-name containers, see the asset name.
            item.name = item.name.Remove(item.name.Length - 7);
            item.transform.parent = container.transform;

            itemPrefabs.Add(item.GetComponent<DrinksDecorationItem>());
        }
    }

    void UpdateGui()
    {
        // Next is offered on stages before the last only once a glass has been placed; e.g.
        // PickGlass with cocktailBase set shows it.
        nextPageButton.SetActive(currentStage != (DrinksMakingStage)amountOfStages - 1 && cocktailBase);

        if (currentStage == DrinksMakingStage.PickBottle)
        {
            // Overrides the line above in the bottle stage: Next appears only after three pours,
            // whether or not a base exists.
            nextPageButton.SetActive(glassFillStage >= 3);
        }

        previousPageButton.SetActive(currentStage > 0);

        // Shown on the last stage and not hidden here; ShowMessage and ClearStage hide it.
        if (currentStage == (DrinksMakingStage)amountOfStages - 1)
        {
            finishedButton.SetActive(true);
        }

        switch (currentStage)
        {
            case DrinksMakingStage.PickGlass:
                {
                    stageText.text = TextLocalization.Get("cocktail_chooseglass");
                    break;
                }
            case DrinksMakingStage.PickBottle:
                {
                    stageText.text = TextLocalization.Get("cocktail_choosebottle");
                    break;
                }
            case DrinksMakingStage.PickDecoration:
                {
                    stageText.text = TextLocalization.Get("cocktail_choosedeco");
                    break;
                }
        }

        ShowGuiItems(currentStage, currentPage);
    }

    void ShowGuiItems(DrinksMakingStage stage, int page)
    {
        // Compares against the last built stage and page, so the grid is not destroyed and rebuilt
        // on every UpdateGui call.
        if (currentGuiStage == stage && currentGuiPage == page) return;

        guiItems.ForEach((i) => Destroy(i)); //Clean up from prev page

        guiItems.Clear();

        int x = 0;
        int y = 0;

        // Highest prio first, at most six items; any further items of the same stage are not
        // shown.
        var items = itemPrefabs.Where(p => p.stage == stage).OrderByDescending(p => p.prio).Take(columns * rows);

        foreach (var item in items)
        {
            GameObject parent = Instantiate(guiItemContainer);
            parent.name = item.name + " parent";
            parent.SetActive(true);
            parent.transform.parent = guiPanel;
            parent.transform.localPosition = guiItemContainer.transform.localPosition;
            parent.transform.localScale = guiItemContainer.transform.localScale;

            // The offset uses x and y before they advance; e.g. the third item has x=0, y=1 and
            // gets (0, -123, 120), and the fourth has x=1, y=1 and gets (120, -123, 120).
            Vector3 offset = new Vector3(x * CocktailGridOffset.x, y * CocktailGridOffset.y, y * CocktailGridOffset.z);
            if (++x == columns)
            {
                x = 0;
                y++;
            }
            parent.transform.localPosition += offset;

            GameObject child = Instantiate(item.gameObject);
            child.name = item.gameObject.name;
            // With its colliders off, the GUI copy cannot be hit by the drag raycast; DropItem
            // turns colliders back on for placed items.
            ToggleColliders(child, false);
            child.transform.parent = parent.transform;
            child.transform.localPosition = Vector3.zero;
            // guiScale sizes the copy for the panel; dragged clones are reset to unit scale in
            // StartDraggingGlass.
            child.transform.localScale = (Vector3.one) * item.guiScale;
            child.transform.rotation = itemInitialRotation;
            parent.SetLayerWithChildren(uiLayer);

            guiItems.Add(parent);

            if (item.stage == DrinksMakingStage.PickDecoration)
            {
                // Decoration items are turned a further -90° about x and lifted 20 units, so they
                // lie flat in the grid.
                child.transform.rotation = Quaternion.Euler(child.transform.rotation.eulerAngles + fruitGridRotation);
                child.transform.localPosition += Vector3.up * fruitGridOffset;
            }
        }

        currentGuiStage = stage;
        currentGuiPage = page;
    }

    void SaveCocktail()
    {
        // Drops per-name containers whose items were all discarded, before the glass is read.
        RemoveEmptyPrefabContainers();

        //Reset rotation to 0 Euler
        rotateParent.rotation = Quaternion.identity;

        JSONObject cocktailData = new JSONObject();
        JSONArray colorData = new JSONArray();
        JSONArray decorationData = new JSONArray();
        JSONArray particleData = new JSONArray(); // To remember which particles that need to be triggered
        List<string> consumedUsedFoodGameItems = new List<string>();

        // A child counts only if it is active and has either no MeshRenderer or an enabled one,
        // which matches how PickDecoration toggles both.
        foreach (Transform child in cocktailGlass.transform)
        {
            // is the item active
            if (child.gameObject.activeInHierarchy && (child.gameObject.GetComponent<MeshRenderer>() == null || child.gameObject.GetComponent<MeshRenderer>().enabled))
            {
                // check if it has a particle system, add it to the particlelist
                if (child.gameObject.GetComponent<ParticleSystem>() != null)
                {
                    // Particle children are recorded by name only and skipped for colour and
                    // decoration data.
                    particleData.Add(child.name);
                    continue;
                }

                // detect glass
                if (child.name.Contains("glass"))
                {
                    // The glass mesh holds three colour slots, one per pour, saved in order from
                    // _Color1 to _Color3.
                    for (int i = 1; i <= 3; i++)
                    {
                        string colorName = string.Format("_Color{0}", i);
                        Color colorValue = child.GetComponent<Renderer>().material.GetColor(colorName);

                        colorData.Add(colorValue.ToJSON());
                    }
                }
                else
                {
                    decorationData.Add(new JSONObject { { "id", child.name } });
                    // Every saved decoration is also listed for removal from the backpack through
                    // UseFoodGameItems below.
                    consumedUsedFoodGameItems.Add(child.name);
                }
            }
        }

        cocktailData.Add("id", cocktailGlass.name);
        cocktailData.Add("r", cocktailGlass.transform.rotation.ToJString());
        cocktailData.Add("colors", colorData);
        cocktailData.Add("deco", decorationData);

        // The "particles" key is written only when at least one particle child is active.
        if (particleData.Length > 0)
        {
            cocktailData.Add("particles", particleData);
        }

        var actor = GameController.Story.ActorMan.FindActorByName("Cocktail");

        if (actor != null)
        {
            // The saved cocktail is a new duplicate of the "Cocktail" actor for the refectorium
            // scene, carrying the JSON under "cocktaildata".
            var spawnedActor = GameController.Story.ActorMan.CreateDuplicate(actor.Id, "GenerateCocktail", "CocktailSpawn", GlobalNames.RefectoriumSceneName);
            spawnedActor.State.SetObject("cocktaildata", cocktailData);

            if (IsSweetLongCocktail() && !HasSweetLongCocktailInBackpack())
            {
                spawnedActor.State.SetBool("discardbyhandenabled", false); //You can't destroy the Cocktail if your bacpack doesnt already have 1
            }
        }
        else
        {
            Debug.LogError("Error saving cocktail! Cocktailactor not found");
        }
        // Runs even when the actor was not found, so decoration items are consumed either way.
        GameController.Story.BackPack.UseFoodGameItems(consumedUsedFoodGameItems);
        Actions.PressedButtonAction("MadeCocktail");
    }

    private bool HasSweetLongCocktailInBackpack()
    {
        bool hasCocktailInBackPack = false;

        // Since there can be multiple, we need a list. We want to find out if any of the items
        // in that list cannot be discarded by hand.
        if(GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Cocktail))
        {
            //Cast the IEnumerable as a list
            List<Actor> cocktail = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Cocktail).ToList();

            // Once the flag is set, later items cannot reset it; the result is true if any
            // cocktail in the backpack has hand discarding turned off.
            foreach(Actor item in cocktail)
            {
                var _item = item;
                if(!_item.State.GetBool("discardbyhandenabled"))
                {
                    hasCocktailInBackPack = true;
                }
            }
        }

        return hasCocktailInBackPack;
    }

    /// <summary>
    /// Only FinishedMessage and NotFinishedMessage open a panel; any other value returns early and
    /// leaves busy unchanged.
    /// </summary>
    void ShowMessage(CocktailMessage message)
    {
        // The finish button stays hidden while a panel is open; OnDoneAnswered shows it again on
        // any answer other than Yes.
        finishedButton.SetActive(false);

        switch (message)
        {
            case CocktailMessage.FinishedMessage:
            {
                UIController.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams()
                {
                    Text = TextLocalization.Get("cocktail_areyoudone"),
                }, OnDoneAnswered);
                break;
            }
            case CocktailMessage.NotFinishedMessage:
            {
                UIController.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams()
                {
                    Text = TextLocalization.Get("cocktail_goback"),
                }, OnBackAnswered);
                break;
            }
            default:
                return;
        }

        // Cleared again by OnDoneAnswered or OnBackAnswered.
        busy = true;
    }

    void ToggleColliders(GameObject obj, bool enable)
    {
        // Covers colliders on the object and on all its descendants.
        foreach (Collider x in obj.GetComponentsInChildren<Collider>())
        {
            x.enabled = enable;
        }
    }

    Transform CreatePrefabContainer(string containerName)
    {
        // Items of the same name share one container under sceneContainer.
        GameObject container = new GameObject(containerName);
        container.transform.parent = sceneContainer;

        return container.transform;
    }

    void RemoveEmptyPrefabContainers()
    {
        foreach (Transform child in sceneContainer.Cast<Transform>().Where(t=>t.childCount==0))
        {
            Destroy(child.gameObject);
        }
    }

    void ClearStage()
    {
        // Discards every placed item, i.e. each grandchild of sceneContainer, except those under
        // the plate and the current glass; ToList runs first because Discard reparents items
        // during the loop.
        sceneContainer.Cast<Transform>().Where(t =>
        {
            return !(t.name == plateName || t == cocktailBase.transform);
        }).SelectMany(t => t.Cast<Transform>()).ToList().ForEach(t =>
        {
            Discard(t.gameObject);
        });
        
        finishedButton.SetActive(false);
    }

    void Discard(GameObject obj)
    {
        // Objects without a DrinksDecorationItem are left alone.
        if (obj == null || obj.GetComponent<DrinksDecorationItem>() == null) return;

        obj.GetComponent<DrinksDecorationItem>().Highlighted = false;

        ToggleColliders(obj, false);
        // On the discard layer, OnItemMouseDown ignores the object, and because it is off the
        // collision layer the snap raycast skips it.
        obj.SetLayerWithChildren(discardLayer);

        // First() throws when the object has no children; the first child is the body that falls.
        GameObject firstChild = obj.transform.Cast<Transform>().First().gameObject;
        Rigidbody rb = firstChild.AddComponent<Rigidbody>();
        // With itemDropMaxForce 2, the impulse is in -0.5..0.5 on x and 0..2 on y. It is applied
        // at a point up to 2 units off the item's position on each axis, so the item tumbles as it
        // falls.
        rb.AddForceAtPosition(new Vector3(itemDropMaxForce / 4 - UnityEngine.Random.value * (itemDropMaxForce / 2), UnityEngine.Random.value * itemDropMaxForce), obj.transform.position + new Vector3(-2 + UnityEngine.Random.value * 4, -2 + UnityEngine.Random.value * 4, -2 + UnityEngine.Random.value * 4), ForceMode.Impulse);

        // Once detached, the item no longer counts as placed for CocktailIsDecorated, ClearStage
        // or the container cleanup.
        obj.transform.parent = null;
        StartCoroutine(DelayedDestroy(obj));
    }

    IEnumerator DelayedDestroy(GameObject obj)
    {
        // The two-second delay lets the item fall before it is destroyed.
        yield return new WaitForSeconds(2);
        Destroy(obj);
    }

    void Update()
    {
        // CameraLogic returns early while dragging or hovering, so dragging and orbiting never act
        // in the same frame.
        DragLogic();
        CameraLogic();
        RotateOnMouseOver();
    }

    void DragLogic()
    {
        if (!dragging) return;

        RaycastHit hit;
        // Ray from the mouse through the scene camera, limited to the collision layer and the
        // camera's far plane.
        bool snap = Physics.Raycast(sceneCam.ScreenPointToRay(Input.mousePosition), out hit, sceneCam.farClipPlane, CocktailMask);
        // Glasses may snap on any hit on that layer, including the background collider; other
        // items snap only on a hit that is not bgCollider.
        snap = snap && (dragItem.stage == DrinksMakingStage.PickGlass || hit.collider.gameObject != bgCollider);

        PositionDragItem(snap, hit);
        // SnapItem runs only on the frame the snap state changes, not every frame.
        if (snap != wasSnapped)
            SnapItem(snap);
        // Releasing the button ends the drag in the same frame, with this frame's snap result.
        if (Input.GetMouseButtonUp(0))
            DropItem(snap);

        wasSnapped = snap;
    }

    void PositionDragItem(bool snap, RaycastHit hit)
    {
        if (!snap)
        {
            // When not snapped, the item follows the cursor in front of the UI camera.
            dragItem.transform.position = uiCam.ScreenToWorldPoint(Input.mousePosition) + dragDepthOffset;
        }
        else if (dragItem.stage == DrinksMakingStage.PickGlass)
        {
            // Glasses always sit at the container's origin, upright with it, wherever the ray hit.
            dragItem.transform.up = sceneContainer.transform.up;
            dragItem.transform.position = sceneContainer.transform.position;
        }
        else
        {
            // Other items stand on the hit surface, with their up axis along its normal.
            dragItem.transform.up = hit.normal;
            dragItem.transform.position = hit.point;
        }
    }

    void SnapItem(bool snap)
    {
        if (snap)
        {
            // A random spin about the item's own up axis keeps repeated items from looking
            // identical.
            dragItem.transform.RotateAround(dragItem.transform.position, dragItem.transform.up, UnityEngine.Random.Range(0f, 360f));
            dragItem.Hobble();
        }
        else
        {
            dragItem.transform.rotation = itemInitialRotation;
        }

        // Snapped items render on the world layer; unsnapped ones on the UI layer.
        dragItem.transform.SetLayerWithChildren(snap ? worldLayer : uiLayer);

        // While a new glass is snapped, the current base is hidden and glassFillStage restarts at
        // 0. If the drag leaves the snap area, the base reappears and the count is kept.
        if (dragItem.stage == DrinksMakingStage.PickGlass && cocktailBase)
        {
            cocktailBase.SetActive(!snap);
            glassFillStage = snap ? 0 : glassFillStage;
            // Re-reads the object tagged Target whenever the snap state of a glass drag changes.
            cocktailGlass = GameObject.FindGameObjectWithTag("Target");
        }
    }

    void DropItem(bool snapped)
    {
        dragItem.Highlighted = false;

        if (!snapped)
        {
            // An item released away from a valid surface falls and is destroyed.
            Discard(dragItem.gameObject);
        }
        else
        {
            // Colliders have been off since the GUI cloning; turning them on makes the placed item
            // hittable by raycasts.
            ToggleColliders(dragItem.gameObject, true);
            dragItem.Hobble();

            if (allowItemsOnItems || dragItem.stage == DrinksMakingStage.PickGlass)
            {
                dragItem.transform.SetLayerWithChildren(cocktailCollisionLayer);
            }

            //Replace + Start new cocktail
            if (dragItem.stage == DrinksMakingStage.PickGlass)
            {
                dragItem.Highlighted = false;

                if (cocktailBase != null)
                {
                    // A decorated cocktail is not replaced: the new glass is hidden, the old base
                    // is shown again and the drag ends, returning before dragItem is cleared and
                    // the GUI is refreshed.
                    if (CocktailIsDecorated)
                    {
                        // Ask if canceling
                        ShowMessage(CocktailMessage.RestartMessage);
                        dragItem.gameObject.SetActive(false);
                        cocktailBase.SetActive(true);

                        dragging = false;
                        return;
                    }
                    else
                    {
                        // An undecorated old glass is destroyed and replaced by the dropped one.
                        Destroy(cocktailBase);
                    }
                }

                cocktailBase = dragItem.gameObject;
                cocktailBase.gameObject.transform.rotation = new Quaternion(0, 130, 0, 0);
            }
            else
            {
                // Placed non-glass items get hover handlers on their children.
                AddMouseOverListeners(dragItem.GetComponent<DrinksDecorationItem>());
            }
        }

        dragItem = null;
        dragging = false;
        // Refreshes the buttons, e.g. to show Next now that cocktailBase is set.
        UpdateGui();
    }

    void AddMouseOverListeners(DrinksDecorationItem item)
    {
        Transform firstChild = item.transform.Cast<Transform>().FirstOrDefault();

        // Checking only the first child for an existing handler keeps an item that is dropped
        // again from getting duplicate handlers.
        if (!firstChild || firstChild.GetComponent<DrinksItemMouseHandler>()) //No children or already added
            return;

        foreach (Transform child in item.transform)
        {
            DrinksItemMouseHandler listener = child.gameObject.AddComponent<DrinksItemMouseHandler>();
            listener.item = item;
            // Each handler gets the item and this controller's GameObject.
            listener.target = gameObject;
        }
    }

    void CameraLogic()
    {
        // No orbiting while an item is hovered or dragged, so pressing on an item does not also
        // turn the scene.
        if (mouseOverItem || dragging) return;

        bool lmbDown = Input.GetMouseButton(0);
        Vector3 mouseDelta = previousMousePos - Input.mousePosition;

        // Rotation needs the button down on both this and the last processed frame, so the first
        // frame of a press applies no delta.
        if (lmbDown && lmbWasDown)
        {
            // Example: moving the mouse 10 px right gives mouseDelta.x = -10, which turns
            // sceneContainer -5° about its y axis; vertical moves pitch rotateParent about x.
            rotateParent.Rotate(-mouseDelta.y * camDragSensitivity, 0, 0, Space.Self);
            sceneContainer.Rotate(0, mouseDelta.x * camDragSensitivity, 0, Space.Self);
        }

        Vector3 rotateEulers = rotateParent.rotation.eulerAngles;

        //check if you go too far on rotation
        if (rotateEulers.x < rotateLimit && rotateEulers.y == 0)
        {
            rotateParent.rotation = Quaternion.Euler(0, 0, 0);
        }

        if (rotateEulers.y == 180)
        {
            rotateParent.rotation = Quaternion.Euler(rotateLimit, 0, 0);
        }

        // Recorded only on frames that reach this point, so frames skipped by the early return
        // leave the older position.
        previousMousePos = Input.mousePosition;
        lmbWasDown = lmbDown;
    }

    void RotateOnMouseOver()
    {
        if (!mouseOverItem) return;

        Transform tf = mouseOverItem.transform;
        // A hovered item spins at 30° per second in the negative direction about its own up axis,
        // independent of frame rate.
        tf.RotateAround(tf.position, tf.up, Time.deltaTime * mouseOverRotateSpeed); // this is an item hover effect
    }

    public void OnItemMouseDown()
    {
        // A click counts only with the left button held alone, while no panel is open, and not on
        // a discarded item.
        if (!mouseOverItem || mouseOverItem.gameObject.layer == LayerMask.NameToLayer(discardLayer) ||
            !Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2) || busy) return;

        // The stage decides the action; PickGlass, or any other value, starts a drag.
        if (currentStage == DrinksMakingStage.PickBottle)
        {
            PickBottle();
        }
        else if (currentStage == DrinksMakingStage.PickDecoration)
        {
            PickDecoration();
        }
        else
        {
            StartDraggingGlass();
        }
    }

    void PickBottle()
    {
        DrinksDecorationItem fillDrink = mouseOverItem.gameObject.GetComponent<DrinksDecorationItem>();
        tweenColor = fillDrink.color;

        // Falls back to the object tagged Target when no glass is cached.
        cocktailGlass = (cocktailGlass != null) ? cocktailGlass : GameObject.FindGameObjectWithTag("Target");

        string glassName = "glass" + cocktailGlass.ToString().ElementAt(17);
        // Pour n writes slot _Color(n+1): the first pour writes _Color1 and the third writes
        // _Color3, the three slots SaveCocktail reads.
        string colorName = "_Color" + (glassFillStage + 1);

        var glass = cocktailGlass.FindChild(glassName);
        var mat = glass.GetComponent<Renderer>().material;

        mat.SetColor(colorName, tweenColor);
        // The colour is set first, then FadeGlass animates its alpha up from 0.
        StartCoroutine(FadeGlass(glass, colorName));
        glassFillStage++;
        // After the third pour glassFillStage is 3, and UpdateGui enables Next.
        UpdateGui();

        if (String.IsNullOrEmpty(fillDrink.particles))
        {
            return;
        }

        GameObject particleNamed = cocktailGlass.FindChild(fillDrink.particles);
        // The optional particle child named by the bottle is switched on, and SaveCocktail later
        // records it.
        if (particleNamed != null) particleNamed.SetActive(true); // activate the particle that was specified
    }

    void PickDecoration()
    {
        cocktailGlass = (cocktailGlass != null) ? cocktailGlass : GameObject.FindGameObjectWithTag("Target");

        // The GUI item's name equals the matching child on the glass, because of the "(Clone)"
        // strip and the name copies made in ShowGuiItems.
        string decoName = mouseOverItem.gameObject.name;
        GameObject decoitem = cocktailGlass.FindChild(decoName);

        // Toggles the renderer and the active state together; e.g. an inactive lime becomes active
        // and visible, and a second click hides and deactivates it.
        decoitem.GetComponent<Renderer>().enabled = !decoitem.activeSelf;
        decoitem.SetActive(!decoitem.activeSelf);
    }

    private void StartDraggingGlass()
    {
        // The clone starts where the hovered GUI item is.
        GameObject draggableitem = (GameObject)Instantiate(mouseOverItem.gameObject, mouseOverItem.transform.position, mouseOverItem.transform.rotation);

        // Any item still held is discarded first.
        if (dragItem != null)
        {
            Discard(dragItem.gameObject);
        }

        if (draggableitem != null)
        {
            draggableitem.name = mouseOverItem.name;
            dragItem = draggableitem.GetComponent<DrinksDecorationItem>();
            dragItem.GetComponent<ActorHighlight>().Pulse = false;

            // Glasses go straight under sceneContainer; other items go into a child container
            // named after the item, which is reused if it exists and created otherwise.
            Transform parentTransform = (mouseOverItem.stage == DrinksMakingStage.PickGlass) ? sceneContainer : (sceneContainer.Find(draggableitem.name) ?? CreatePrefabContainer(draggableitem.name));
            dragItem.transform.parent = parentTransform;
        }

        // GUI copies were scaled by guiScale; a dragged item uses unit scale.
        dragItem.transform.localScale = Vector3.one;
        dragging = true;

        mouseOverItem.Highlighted = false;
    }

    /// <summary>
    /// Checks if the cocktail is the special type that will be sweetened
    /// </summary>
    /// <returns>If cocktail is special</returns>
    bool IsSweetLongCocktail()
    {
        // All three must hold on the Target-tagged glass: the passion fruit and the ice cube
        // rendered, and the sweet-long particle object active.
        GameObject cocktail_Glass = GameObject.FindGameObjectWithTag("Target");

        return  cocktail_Glass.FindChild("passionFruit").GetComponent<MeshRenderer>().enabled &&
                cocktail_Glass.FindChild("iceCube").GetComponent<MeshRenderer>().enabled &&
                cocktail_Glass.FindChild("SweetLongCocktailParticle").activeSelf;
    }

    private IEnumerator FadeGlass(GameObject glass, string colorName)
    {
        var glassMaterial = glass.GetComponent<Renderer>().material;
        Color color = glassMaterial.GetColor(colorName);

        for (float t = 0.0f; t < _drinkFadeInTimeInSeconds; t+= Time.deltaTime)
        {
            // Alpha ramps linearly while the RGB stays the poured colour; e.g. at t = 0.25 s the
            // alpha is 0.375.
            Color new_color = new Color(color.r, color.g, color.b, Mathf.Lerp(0.0f, 0.75f, t / _drinkFadeInTimeInSeconds));
            glassMaterial.SetColor(colorName, new_color);
            yield return null;
        }

    }

    public void OnItemMouseEnter(GameObject sender)
    {
        // The DrinksDecorationItem on the sender or one of its descendants becomes the hover
        // target and is highlighted.
        mouseOverItem = sender.GetComponentInChildren<DrinksDecorationItem>();
        mouseOverItem.Highlighted = true;
    }

    public void OnItemMouseExit()
    {
        // An exit without a prior enter does nothing.
        if (mouseOverItem == null)
            return;

        mouseOverItem.Highlighted = false;
        mouseOverItem = null;
    }

    private void OnPlacedItemMouseDown(DrinksDecorationItem sender)
    {
        dragItem = sender;
        dragItem.transform.localScale = Vector3.one;
        dragging = true;
    }

    public void OnNextStateButton()
    {
        // Ignored while a question panel is open.
        if (busy) return;

        int itemsLeft = 0;

        if (itemsLeft > 0)
        {
            currentPage++;
        }
        else
        {
            // The stage advances by one and the page resets, so UpdateGui's cache check sees a new
            // stage and rebuilds the grid.
            currentStage++;
            currentPage = 0;
        }

        UpdateGui();
    }

    public void OnPreviousStateButton()
    {
        if (busy) return;

        if (currentPage > 0)
        {
            currentPage--;
        }
        else
        {
            currentStage--;
            int items = 0;
            currentPage = (items == 0) ? 0 : (items - 1) / (columns * rows);
        }

        UpdateGui();
    }

    public void OnFinishedButton()
    {
        ShowMessage(CocktailMessage.FinishedMessage);
    }

    public void OnCloseButton()
    {
        // Closing from the decoration stage asks whether to finish and save; earlier stages ask
        // whether to leave.
        if (currentStage == DrinksMakingStage.PickDecoration)
        {
            ShowMessage(CocktailMessage.FinishedMessage);
        }
        else
        {
            ShowMessage(CocktailMessage.NotFinishedMessage);
        }
    }

    public void OnDoneAnswered(IPanelController controller)
    {
        UGUIQuestion questionView = controller as UGUIQuestion;
        // Only an explicit Yes saves; any other answer, or a controller of another type, shows the
        // finish button again.
        if (questionView != null && questionView.Answer == QuestionPanelAnswers.Yes)
        {
            SaveCocktail();
            // Saving happens before the end is broadcast.
            BroadcastGameEnded();
        }
        else
        {
            finishedButton.SetActive(true);
        }

        busy = false;
    }

    public void OnBackAnswered(IPanelController controller)
    {
        // Yes leaves the minigame without saving; any other answer returns to it.
        UGUIQuestion questionView = controller as UGUIQuestion;
        if (questionView != null)
        {
            if (questionView.Answer == QuestionPanelAnswers.Yes)
            {
                BroadcastGameEnded();
            }
        }

        busy = false;
    }

    // Should be broadcastet when the minigame ends
    private void BroadcastGameEnded()
    {
        var @params = ScriptableObject.CreateInstance<GameParams>();
        // The end is broadcast with ReportToAPI turned off.
        @params.ReportToAPI = false;

        Messenger.Broadcast(Messages.GameEnded, @params);
    }

    /// <summary>
    /// Reports true once StartCocktailGame has finished loading.
    /// </summary>
    public bool IsLoadableLoaded { get { return finishedLoading; } }
    public bool UnregisterWhenFinished { get { return true; } }

    /// <summary>
    /// Kinds of question ShowMessage can receive.
    /// </summary>
    private enum CocktailMessage
    {
        FinishedMessage,
        RestartMessage,
        NotFinishedMessage,
        TooManyMessage
    }
}
