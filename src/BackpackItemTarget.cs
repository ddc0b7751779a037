/*
 * Shows a clickable use indicator over an object when the player is near, and on click opens the
 * inventory so the player can pick an item to use on it. A coroutine polls every half second. It
 * creates the indicator once from an asset bundle and shows it when the player is in range and not
 * suspended. After that, UpdateIndicator hides it or cycles its item icons. Icons come from Init
 * or are loaded from the usable actor ids, and are left out for profiles at grade 4 or higher. The
 * picked item is reported by message to itemPickedTarget or to this object.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using Lornevel.Networking;
using UnityEngine;

public class BackpackItemTarget : MonoBehaviour
{

    private static readonly string indicatorPanelName = "UseIndicator";
    private static readonly float itemIconCycleTime = 2;
    private static readonly float updateInterval = 0.5f;
    private static readonly int noIconsGrade = 4;
    public float showIconDistance = 4;

    public int[] usableActorIds = new int[0];

    /// <summary>
    /// A shared counter rather than a flag, so nested Enable and Disable pairs balance; while above
    /// zero, indicators stay up while the player is suspended.
    /// </summary>
    private static int forceUseIcons = 0;
    private int iconIndex;
    public Transform indicatorAnchor;
    public GameObject itemPickedTarget;
    private float timeSinceLastIcon;

    private UGUIUseIndicatorController uguiUseIndicatorController;
    private List<Texture2D> useImages;

    public bool UsingForcedUseIcons {
        get {
            return forceUseIcons > 0;
        }
    }

    private bool UsingIcons {
        get {
            // Grade 4 and above shows the indicator without item icons.
            return !(MonoSingleton<ProfileMan>.Instance.Profile.Grade >= noIconsGrade);
        }
    }

    private bool PlayerIsInRange {
        get {
            // A distance of 0 means no range limit.
            return (showIconDistance == 0) || (Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position) <= showIconDistance);
        }
    }


    public static void EnableForcedUseIcons() {
        ++forceUseIcons;
    }

    public static void DisableForcedUseIcons() {
        // Clamped so extra disables never push the count below zero.
        forceUseIcons = Mathf.Max(0, forceUseIcons - 1);
    }

    public void Init(Transform anchor, ActorId usableObject) {
        Init(anchor, (int)usableObject);
    }

    public void Init(Transform anchor, params ActorId[] usableObjects) {
        Init(anchor, usableObjects.Select(id => (int)id).ToArray());
    }

    public void Init(Transform anchor, ActorId usableObject, Texture2D icon) {
        Init(anchor, new int[]
        {
            (int)usableObject
        }, icon);
    }

    public void Init(Transform anchor, int usableObject) {
        Init(anchor, new int[]
        {
            usableObject
        });
    }

    public void Init(Transform anchor, int[] usableObjects) {
        Init(anchor, usableObjects, new List<Texture2D>());
    }

    public void Init(Transform anchor, int[] usableObjects, Texture2D icon) {
        Init(anchor, usableObjects, new List<Texture2D>
        {
            icon
        });
    }

    /// <summary>
    /// Every other overload ends here; an empty icon list makes CreateIndicator load icons from the
    /// actor ids instead.
    /// </summary>
    public void Init(Transform anchor, int[] usableObjects, List<Texture2D> icons) {
        indicatorAnchor = anchor;
        usableActorIds = usableObjects;
        useImages = icons;
    }

    private void Start() {
        uguiUseIndicatorController = null;
        StartCoroutine(UpdateLoop());
    }

    private System.Collections.IEnumerator UpdateLoop() {
        while (gameObject.activeSelf) {
            yield return new WaitForSeconds(updateInterval);

            //Dont update indicator if game controller is not setup
            if (!MonoSingleton<GameController>.Instance.HasPlayer)
                continue;

            //If there already is an indicator, update it
            if (uguiUseIndicatorController != null && uguiUseIndicatorController.Visible) {
                UpdateIndicator();
                continue;
            }

            //dont bother creating an indicator if the player is too far away or is cuttsene
            if (!PlayerIsInRange || (MonoSingleton<GameController>.Instance.PlayerController.Suspended && !UsingForcedUseIcons)) {
                continue;
            }

            //Setup an indicator if there isnt one
            if (uguiUseIndicatorController == null) {
                // Waits for the download and setup to finish before the indicator is made visible
                // below.
                yield return StartCoroutine(CreateIndicator());
            }

            uguiUseIndicatorController.Visible = true;

            if (UsingIcons) {
                // Starts the cycle timer so the first icon stays for a full cycle.
                timeSinceLastIcon = Time.time;
            }

        }
    }

    private void UpdateIndicator() {
        // Forced icons override both the range and the suspended checks here, so a forced
        // indicator stays visible wherever the player is.
        if (uguiUseIndicatorController != null && (!PlayerIsInRange || MonoSingleton<GameController>.Instance.PlayerController.Suspended) && !UsingForcedUseIcons) {
            uguiUseIndicatorController.Visible = false;
            return;
        }


        if (UsingIcons && useImages.Count > 1 && Time.time > timeSinceLastIcon + itemIconCycleTime) {
            timeSinceLastIcon = Time.time;
            // Wraps to the first icon, e.g. with 3 icons index 2 becomes 0.
            iconIndex = (iconIndex + 1 >= useImages.Count) ? 0 : iconIndex + 1;
            uguiUseIndicatorController.IndicatorTexture.texture = useImages[iconIndex];
        }
    }

    private System.Collections.IEnumerator CreateIndicator() {

        //Get prefab
        Object indicator = null;
        if (indicator == null) {

            // The bundle URL is the base URL plus UseIndicator.assetbundle, and the same name is
            // the asset loaded from it.
            string url = string.Format("{0}{1}.assetbundle", PathInfo.AssetbundleBaseURL, indicatorPanelName);
            yield return StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(url));
            AssetBundle bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(url);
            if (bundle != null)
                indicator = bundle.LoadAsset(indicatorPanelName, typeof(GameObject));
        }

        //Create indicator
        GameObject indicatorGo = Instantiate(indicator) as GameObject;
        indicatorGo.name = "UseIndicator_" + name;

        //don't show if not actived yet
        indicatorGo.SetActive(false);

        uguiUseIndicatorController = indicatorGo.GetComponent<UGUIUseIndicatorController>();

        // Falls back to this object's transform when no anchor was given; clicks go to
        // IndicatorClicked.
        uguiUseIndicatorController.Init(indicatorAnchor ?? transform, IndicatorClicked, UsingIcons);

        if (!UsingIcons) {
            indicatorGo.SetActive(true);
            yield break;
        }
        //Load all the icons
        if (usableActorIds.Length == 0) {
            Debug.LogError("No useable ActorId's set for BackpackItemTarget", gameObject);
            yield break;
        }

        if (useImages == null)
            useImages = new List<Texture2D>();

        // Icons passed through Init are used as given; otherwise one is loaded per actor id, one
        // after another, so their order follows usableActorIds.
        if (useImages.Count == 0) {
            foreach (int i in usableActorIds) {
                yield return StartCoroutine(LoadUseIcon(i));
            }
        }

        uguiUseIndicatorController.IndicatorTexture.texture = useImages[0];

        indicatorGo.SetActive(true);
    }

    private System.Collections.IEnumerator LoadUseIcon(int actorId) {
        Actor actor = GameController.Story.ActorMan.FindActorByObjectId(actorId);
        if (actor == null) {
            Debug.LogError("Trying to create useicon for actor '" + actorId + "', which was not found!");
            yield break;
        }

        actor.CreateBackstageInstance(null);
        // Polls each frame until the backstage instance exists, since the default image is read
        // after that.
        while (!actor.HasActorInstance)
            yield return null;

        useImages.Add(actor.UIDefaultImage);
    }

    private void IndicatorClicked() {
        MonoSingleton<UIController>.Instance.OpenPanel("InventoryPanel", new InventoryPanelParams(usableActorIds, UsingIcons), (panel) => {
            var inventory = panel as UGUIInventoryController;
            if (inventory.PickedItem == null)
                return;
            // One request is shared with the message receivers, so their state changes are saved
            // together when it executes below.
            var ssr = new StateSaveRequest();
            if (usableActorIds.Contains(inventory.PickedItem.State.ObjectId)) {
                // Receivers get the request, the picked actor and this object.
                var sendMsgTarget = itemPickedTarget == null ? gameObject : itemPickedTarget;
                sendMsgTarget.SendMessage("OnItemPicked", new ItemPickedParams(ssr, inventory.PickedItem, gameObject), SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                // A wrong item makes the player speak a can't-use line before the wrong-item
                // message is sent.
                PlayerOneliners.SpeakOneliner(OnelinerCatagory.CantUse, 1.0f, true, false);
                var sendMsgTarget = itemPickedTarget == null ? gameObject : itemPickedTarget;
                sendMsgTarget.SendMessage("OnWrongItemPicked", new ItemPickedParams(ssr, inventory.PickedItem, gameObject), SendMessageOptions.DontRequireReceiver);

            }
            ssr.Execute();
        });
    }

    private void OnDestroy() {
        // The indicator is a separate object, so it is destroyed along with this one.
        if (uguiUseIndicatorController != null)
            Destroy(uguiUseIndicatorController.gameObject);
    }
}

/// <summary>
/// Argument sent with the OnItemPicked and OnWrongItemPicked messages.
/// </summary>
public class ItemPickedParams
{

    public Actor pickedItem;
    public GameObject targetObject;
    public StateSaveRequest ssr;

    public ItemPickedParams(StateSaveRequest ssr, Actor pickedItem, GameObject usedOnObject) {
        this.ssr = ssr;
        this.pickedItem = pickedItem;
        targetObject = usedOnObject;
    }

}
