/*
 * Shows one item in a panel. Open(object) checks for a DisplayConfig, then a coroutine loads the
 * display prefab's assets, instantiates it, remaps some shaders, loads each named widget from its
 * own asset bundle, fits the item under the anchor and tells the widgets it is placed. Widgets are
 * kept in a dictionary keyed by name. That dictionary both gates exit and lists the bundles to
 * unload on close. Exit clicks are ignored until panelInitialized is set at the end of loading.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Lornevel.UI;
using Lornevel;
using UnityEngine.UI;

public class UGUIDisplayItemController : UGUIBasePanelController, IDisplayItemController {

    public GameObject displayItemAnchor;

    /// <summary>
    /// Set to true on open. The purchase widget clears it while a purchase is pending, and
    /// CanBeClosedWithEsc reports it.
    /// </summary>
    public bool CloseOnEsc {get;set;}
    public GameObject DisplayItemAnchor {
        get { return this.displayItemAnchor; }
        set { this.displayItemAnchor = value; }
    }

    public override bool CanBeClosedWithEsc
    {
        get
        {
            return this.CloseOnEsc;
        }
    }

    private WidgetDisplay display;
    private bool panelInitialized = false;

    public override bool BlurBackground
    {
        get
        {
            return true;
        }
    }
    /// <summary>
    /// Keyed by widget name. A null value marks a name reserved before its widget instance exists.
    /// </summary>
    private Dictionary<string, Widget> widgets = new Dictionary<string, Widget>();

    private string GetAssetBundlePath(string widgetName){
        // Built the same way when loading and in OnExitClicked, so each bundle is unloaded under
        // the URL it was downloaded from. A widget named Shop gives the base URL followed by
        // Shop.assetbundle.
        return string.Format("{0}{1}.assetbundle", PathInfo.AssetbundleBaseURL, widgetName);
    }
    public override bool DestroyOnClose
    {
        get
        {
            return true;
        }
    }
    private void Open(object param)
    {
        if(!(param is DisplayConfig))
        {
            Debug.LogError("Wrong parameters! Please supply a 'DisplayConfig' Object");
            return;
        }

        CloseOnEsc = true;
        StartCoroutine(Open((DisplayConfig) param));
    }

    private IEnumerator Open(DisplayConfig config)
    {
        this.display = config.prefab.GetComponent<WidgetDisplay>();
        // Assets are loaded through the prefab's component before CreateInstance. The display
        // field is then reassigned to the new instance.
        yield return StartCoroutine(display.LoadAssets());

        display = display.CreateInstance();
        var rendereres = display.GetComponentsInChildren<Renderer>();
        var shaders = rendereres.SelectMany(r => r.materials);
        // Swaps "LornevelDS/" shaders for their "Lornevel/" counterparts; Shader.Find returns null
        // if no counterpart exists.
        foreach(var mat in shaders)
        {
            if(mat.shader.name.Contains("LornevelDS/"))
            {
                mat.shader = Shader.Find(mat.shader.name.Replace("LornevelDS/", "Lornevel/"));
            } 
            else if(mat.shader.name.Contains("Unlit-Main"))
            {
                mat.EnableKeyword("BEND_OFF");
                mat.EnableKeyword("HEIGHTFOG_OFF");
            }
        }

        // Widgets load one after another in config order, and each is handed the display before
        // the item is positioned.
        foreach(string widget in config.widgets)
        {
            yield return StartCoroutine(LoadWidget(widget));
        }

        CenterAtAnchor(this.display.transform);

        // CenterAtAnchor resets the item's scale to one, so this multiplies from one and does not
        // compound.
        display.transform.localScale *= display.displayScale;

        
        

        display.gameObject.SetActive(true);

        // Runs after the item is centred and scaled, so widgets see its final placement.
        foreach(Widget widget in widgets.Values)
        {
            widget.OnDisplayItemPositioned(this.display);
        }

        // Only from here on does OnExitClicked act.
        panelInitialized = true;
    }

    public override void OnScreenSizeChanged()
    {
        base.OnScreenSizeChanged();
        if(display != null)
        {
            CenterAtAnchor(display.transform);
            // Same reset-then-scale pair as in Open, which keeps the item's size stable across
            // repeated resizes.
            display.transform.localScale *= display.displayScale;
        }
    }

    private void CenterAtAnchor(Transform child)
    {
        // Detaching with worldPositionStays false and zeroing position and scale makes the
        // renderer bounds below describe the item at the origin at unit scale.
        child.SetParent(null, false);
        child.transform.localScale = Vector3.one;
        child.transform.localPosition = Vector3.zero;

        var renderers = new List<Renderer>(child.GetComponentsInChildren<MeshRenderer>());
        renderers.AddRange(child.GetComponentsInChildren<SkinnedMeshRenderer>());

        if(renderers.Count > 0)
        {
            Bounds overAllBounds = renderers[0].bounds;
            
            for(int i = 1; i < renderers.Count; i++)
            {
                overAllBounds.Encapsulate(renderers[i].bounds);
            }

            // The anchor sits on the UI camera's forward axis, halfway to the panel. A camera at z
            // -10 and a panel at z 0 give depth 10 and an anchor at z -5.
            float depth = Mathf.Abs(MonoSingleton<UIController>.Instance.uiCamera.transform.position.z - this.transform.position.z);

            this.displayItemAnchor.transform.position = UIController.Instance.uiCamera.transform.position + Vector3.forward * depth * 0.5f;
            
            child.SetParent(this.displayItemAnchor.transform, false);

            var rect = GetComponent<RectTransform>().rect;
            // The bounds height maps to 15% of the panel rect's height. A 600-unit rect and bounds
            // 2 units high give a scale of 45.
            float scale = rect.height / overAllBounds.size.y * 0.15f;
            this.displayItemAnchor.transform.localScale = Vector3.one * scale;
            // Shifts the item by minus half its bounds centre in anchor space, so a centre at (0,
            // 2, 0) puts it at (0, -1, 0).
            child.localPosition = -overAllBounds.center * 0.5f;

            child.SetLayerWithChildren("UI");
        }
        else
        {
            // Without any mesh renderers the item is only parented and layered, not moved or
            // scaled.
            child.SetParent(this.displayItemAnchor.transform, false);
            child.SetLayerWithChildren("UI");
        }
    }

    private IEnumerator LoadWidget(string widgetName){
        // A name already in the dictionary, whether loaded or still loading, is not loaded twice.
        if(!widgets.ContainsKey(widgetName))
        {
            // The null placeholder reserves the name while the download runs.
            widgets.Add(widgetName, null);
            GameObject prefab = null;

            if(prefab == null)
            {
                string url = GetAssetBundlePath(widgetName);
                
                
                yield return StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(url));
                
                AssetBundle bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(url);
                
                if(bundle != null){
                    prefab = (GameObject)bundle.LoadAsset(widgetName, typeof(GameObject));
                }
                
            }
            
            // If the bundle or asset is missing, prefab is null; the placeholder is dropped and the
            // widget is skipped.
            if (prefab == null)
            {
                widgets.Remove(widgetName);
                yield break;
            }
            GameObject widgetObject = (GameObject)Instantiate(prefab);
            
            if (!widgetObject)
            {
                yield break;
            }
            
            widgetObject.transform.SetParent(transform, false);
            widgetObject.name = widgetName;
            
            Widget widget = widgetObject.GetComponent<Widget>();
            widgets[widgetName] = widget;
            
            // The panel is set before SetDisplayObject, which some widgets use to reach the panel,
            // as the storeroom widget does with its item anchor.
            widget.SetDisplayPanel(this);
            widget.SetDisplayObject(this.display);
            
            // The last widget loaded decides whether the panel's dark background image is shown.
            GetComponent<Image>().enabled = widget.DarkBackground;
        }
    }

    public override void OnExitClicked()
    {
        if(!panelInitialized)
        {
            return;
        }

        bool blocked = false;
        // Exit is refused if any entry is null or reports blocking, as the purchase widget does
        // during a purchase.
        foreach(Widget widget in widgets.Values)
        {
            if(widget == null || widget.IsBlockingDisplayPanelExit)
            {
                blocked = true;
                break;
            }
        }

        if(blocked)
        {
            return;
        }

        // Destroys the displayed item, then releases each widget's bundle by its URL.
        foreach(Transform child in displayItemAnchor.transform)
        {
            Destroy(child.gameObject);
        }

        foreach(string widget in this.widgets.Keys)
        {
            string url = GetAssetBundlePath(widget);
            MonoSingleton<AssetBundleManager>.Instance.Unload(url, true);
        }

        base.OnExitClicked();
    }
}
