/*
 * Runs a colouring screen. It fetches drawing metadata and the list of saved work files from the
 * player profile, groups enabled drawings into category buttons, and shows the miniatures of the
 * selected category. Picking a miniature loads the full outline image into drawTexture along with
 * a grid of earlier works, and picking a work loads that work on top. Saves write
 * "{id}_{workIndex}.png" through drawTexture, and the same underscore-separated name is parsed
 * back when the file list arrives. The shared inTransition flag blocks category, image and scroll
 * input while coroutines load, and clearing currentDrawingInfo tells pending loads to stop.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Lornevel;
using Lornevel.Networking;

using UnityEngine;
using UnityEngine.UI;

public class DrawGame : MonoBehaviour, ISceneLoadable {
    /// <summary>
    /// Category used when nothing is stored under CategoryPrefsKey; OnDrawingsDataReceived replaces
    /// it with the first listed category if it is not among those shown.
    /// </summary>
    private const string DefaultCategory = "Lornevel";
    private const string CategoryPrefsKey = "drawingcategory";

    /// <summary>
    /// Pixel sizes of the textures created for the full drawing and for each miniature before
    /// images are loaded into them.
    /// </summary>
    private const int DrawImageSize = 1024;
    private const int MiniatureSize = 200;

    public GameObject images;
    public GameObject imagesGrid;
    public GameObject imageButton;
    public ScrollRect imagesScrollRect;

    public Scrollbar workScrollbar;
    public GameObject workGrid;
    public GameObject workScrollButtons;

    public GameObject workPanel;
    public GameObject drawPanel;
    public GameObject drawBackground;

    public Scrollbar palletScrollbar;
    public GameObject palletPanel;
    public GameObject palletGrid;
    public GameObject paintButton;
    public GameObject fillButton;
    public ScrollRect paintScrollRect;

    public GameObject categoryMenu;
    public GameObject categoryGrid;
    public GameObject categoryButton;
    public GameObject categoryPanel;

    public GameObject SizePanel;
    public Outline[] sizeOutlines;

    /// <summary>
    /// Set from outside this class; FixedUpdate consumes it while the paint brush is active to pop
    /// out the size panel.
    /// </summary>
    public bool toolClicked;
    bool animationRunning;

    private Image[] sizeImages;
    public GameObject Instructions;
    public GameObject instructionsButton;
    public GameObject exitButton;
    public GameObject backButton;

    public GameObject GameBanner;
    public GameObject BusyPanel;

    /// <summary>
    /// True only when the scene parameters name an image id. In that mode categories are never
    /// built, the work grid is hidden and closing the drawing ends the game.
    /// </summary>
    private bool WorkOnASingleImage { get { return gameParam != null && !string.IsNullOrEmpty(gameParam.ImageId); } }

    private string SingleImage { get {
            return gameParam == null ? string.Empty : gameParam.ImageId;
        }
    }

    /// <summary>
    /// Name the current work is saved under: id "cat" with work index 2 gives "cat_2.png".
    /// ProcessWork relies on the part before the first underscore being the drawing id.
    /// </summary>
    private string CurrentFilename { get {
            return string.Format("{0}_{1}.png", currentDrawingInfo.Id,currentWorkIndex);
        }
    }

    /// <summary>
    /// Drawings in the order received; infoDict indexes the same objects by id so image buttons
    /// (named by id) and file names can be matched back to them.
    /// </summary>
    private List<string> categories = new List<string>();
    private List<DrawingInfo> infos = new List<DrawingInfo>();
    private Dictionary<string, DrawingInfo> infoDict = new Dictionary<string, DrawingInfo>();

    // The order shouldn't be changed as we only add and don't want to loose the current selection
    private Color[] colors = new Color[] { 
        
        Color.white, new Color(0.8f,0.8f,0.8f), new Color(0.5f,0.5f,0.5f), new Color(0.0f,0.0f,0.0f)

        ,new Color(1.0f,1.0f,0.8f), Color.yellow, new Color(0.6f,1.0f,0.0f), new Color(0.0f,0.8f,0.0f)
        ,new Color(1.0f,0.8f,0.7f),new Color(0.86f,0.67f,0.20f), new Color(0.80f,0.6f,0.4f), new Color(0.52f,0.3f,0.0f)
        
        , new Color(1.0f,0.8f,0.0f), new Color(1.0f,0.5f,0.0f), new Color(1.0f,0.3f,0.0f), Color.red
        , new Color(0.8f,0.0f,0.0f), new Color(0.6f,0.0f,0.0f), new Color(0.4f,0.0f,0.4f), new Color(0.75f,0.0f,0.4f)
        , new Color(0.8f,0.0f,0.73f), new Color(1.0f,0.0f,1.0f), new Color(0.6f,0.14f,1.0f), Color.blue
        , new Color(0.40f,0.8f,1.0f),new Color(0.4f,0.6f,1.0f), new Color(0.0f,0.4f,1.0f), new Color(0.0f,0.0f,0.8f)
        
    };

    /// <summary>
    /// Setting the colour also tints every brush size image, so the size buttons preview the
    /// current colour.
    /// </summary>
    public Color ActiveColor {
        get 
        {
            return activeColor;
        }
        set 
        {
            activeColor = value;
            for(int i = 0; i < sizeImages.Length; i++)
                sizeImages[i].color = activeColor;
        }
    }
    private Color activeColor = Color.black;
    /// <summary>
    /// Scroll step applied on each FixedUpdate while a scroll button is held; at 0.05, a scrollbar
    /// crosses its 0 to 1 range in about 20 fixed steps.
    /// </summary>
    private float scrollspeed = 0.05f;
    float scrollWorkAmount;
    float scrollPalletAmount;

    Vector3 rotVector = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// The drawing being edited, or null when none is open. OpenImage and OpenWorkImage compare
    /// against it after each wait and stop if it was changed or cleared.
    /// </summary>
    private DrawingInfo currentDrawingInfo;
    private bool drawingsReceived;

    /// <summary>
    /// True while a category or drawing is loading or closing. Input handlers return early while it
    /// is set, and CloseInstructions and CloseBanner bring BusyPanel back.
    /// </summary>
    bool inTransition;

    public DrawTexture drawTexture;

    DrawGameParams gameParam;

    public PaintTool ActiveTool { get; set; }

    string currentCategory;
    /// <summary>
    /// Index used in the save file name. OpenImage sets it to the number of existing works so a
    /// fresh drawing saves as a new work; OpenWorkImage points it at the work being edited so
    /// saving overwrites that work.
    /// </summary>
    int currentWorkIndex;

    UGUIButtonScale selectedCategoryButton;

	void Awake() {
        GameController.Instance.RegisterLoadable(this);

        // The stored category is only a preference; OnDrawingsDataReceived swaps it out if no
        // shown drawing uses it.
        currentCategory = DefaultCategory;
        if (PlayerPrefs.HasKey(CategoryPrefsKey)) {
            currentCategory = PlayerPrefs.GetString(CategoryPrefsKey);
        }

        // Template buttons are hidden and moved out of their grids, so they are only cloned and
        // never counted among grid children.
        categoryButton.SetActive(false);
        categoryButton.transform.SetParent(categoryMenu.transform);

        imageButton.SetActive(false);
        imageButton.transform.SetParent(images.transform);

        paintButton.SetActive(false);
        paintButton.transform.SetParent(palletPanel.transform);
        fillButton.SetActive(false);
        fillButton.transform.SetParent(palletPanel.transform);

        // sizeImages must be filled before ActiveColor is assigned, because its setter loops over
        // them.
        sizeImages = new Image[sizeOutlines.Length];
        for (int i = 0; i < sizeOutlines.Length; i++) {
            sizeImages[i] = sizeOutlines[i].gameObject.GetComponent<Image>();
        }

        // Index 0 highlights the first size outline and sets lineWidth to 20.
        OnSizeClicked(0);
        ActiveColor = Color.black;
    }

    /// <summary>
    /// Toggles between brush and bucket and scrolls the tool list to match: to the top (1) for the
    /// brush and to the bottom (0) for the bucket. Any other tool value is left unchanged.
    /// </summary>
    public void OnNextPaintToolClicked() {
        switch (ActiveTool) {
            case PaintTool.PaintBrush:
                ActiveTool = PaintTool.Bucket;
                paintScrollRect.verticalNormalizedPosition = 0;
                break;
            case PaintTool.Bucket:
                ActiveTool = PaintTool.PaintBrush;
                paintScrollRect.verticalNormalizedPosition = 1;
                break;
        }
    }

    /// <summary>
    /// Builds the two palettes, then waits for a profile before requesting data. It waits again
    /// until ProcessWork has matched the work files before opening a requested single image.
    /// </summary>
    private IEnumerator Start() {
        // Each palette clones its prefab once per colour; the prefixes "a" and "b" keep paint and
        // fill button names distinct inside the shared palletGrid.
        CreateColorButtons(paintButton, "a");
        CreateColorButtons(fillButton, "b");

        // The cast throws if the scene was given a different parameter type; a null parameter
        // leaves the screen in normal category mode.
        gameParam = (DrawGameParams)GameController.Instance.GetSceneParam();

        while (!ProfileMan.HasProfile) {
            yield return null;
        }

        // Both requests go out together; ProcessWork waits for the metadata before handling the
        // file list.
        ProfileMan.Instance.GetData("child/drawings/", OnDrawingsDataReceived);
        ProfileMan.Instance.GetData("child/files/drawings/", OnDrawingsReceived);

        while (!drawingsReceived) {
            yield return null;
        }
        // If no drawing has the requested id, nothing is opened.
        if (WorkOnASingleImage) {
            foreach (var info in infos) {
                if (info.Id == SingleImage) {
                    StartCoroutine(OpenImage(info, gameParam.WorkIndex));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Parses each array entry into a DrawingInfo, treating numeric flags as true when above zero.
    /// On failure the request is sent again at once, so it keeps retrying until it succeeds.
    /// </summary>
    public void OnDrawingsDataReceived(ProfileRequestData data) {
        
		if (data.Error == ProfileErrors.None)
		{
			JSONArray array = data.JSON.GetArray("array");
			
			for (int i = 0; i < array.Length; i++)
			{
				DrawingInfo info = new DrawingInfo
					{
						Id =  array[i].Obj.GetString("id"),
						Category =  array[i].Obj.GetString("category"),
						Filename =  array[i].Obj.GetString("filename"),
						Enabled =  array[i].Obj.GetNumber("enabled") > 0,
						Unlocked =  array[i].Obj.GetNumber("unlocked") > 0,
						Cost =  (int)array[i].Obj.GetNumber("cost"),
                        StoryDrawing = array[i].Obj.GetNumber("storydrawing") > 0
					};

				infos.Add(info);
				// Dictionary.Add throws on a repeated id, which stops the rest of this handler.
				infoDict.Add(info.Id, info);
			}

            // In single-image mode only the lookup tables are needed, so no category buttons or
            // miniatures are made.
            if (WorkOnASingleImage) {
                return;
            }

            foreach (var info in infos) {

                bool isValid;
                // With a non-empty ShowCatagories list, only enabled drawings in those categories
                // count; otherwise, enabled drawings that are not story drawings count.
                if (this.gameParam != null && this.gameParam.ShowCatagories != null && this.gameParam.ShowCatagories.Length > 0) {
                    isValid = info.Enabled && gameParam.ShowCatagories.Contains(info.Category);
                } else {
                    isValid = info.Enabled && !info.StoryDrawing;
                }

                // One button is made per distinct category, in the order the first valid drawing
                // of each appears. The button name holds the category so OnCategoryClicked can
                // read it back.
                if (isValid && !categories.Contains(info.Category)) {
                    categories.Add(info.Category);

                    var btn = Instantiate(categoryButton) as GameObject;
                    btn.SetActive(true);
                    var btnText = btn.GetComponentInChildren<Text>();
                    btnText.text = info.Category;

                    btn.name = info.Category;
                    btn.transform.SetParent(categoryGrid.transform);
                    btn.transform.localPosition = Vector3.zero;
                    btn.transform.localScale = Vector3.one;
                }
            }

			// If no drawing passed the filter, categories is empty and the current category is kept.
			if (categories.Count > 0 && !categories.Contains(currentCategory))
			{
				// Falls back to the first listed category and stores it so the next visit opens it
				// too.
				currentCategory = categories[0];
				PlayerPrefs.SetString(CategoryPrefsKey, currentCategory);
			}

            StartCoroutine(UpdateCurrentCategory());
		}
        else
		{
			ProfileMan.Instance.GetData("child/drawings/", OnDrawingsDataReceived);
		}
	}

    /// <summary>
    /// Colour index i ends up in the button name: prefix "a", a prefab named "Paint" and index 3
    /// give "aPaint3".
    /// </summary>
    private void CreateColorButtons(GameObject prefab, string prefix) {
        for (int i = 0; i < colors.Length; i++) {
            var color = colors[i];

            var button = Instantiate(prefab) as GameObject;
            button.SetActive(true);
            button.transform.SetParent(palletGrid.transform , false);
            button.transform.localScale = Vector3.one;

            button.name = string.Format("{0}{1}{2}", prefix, prefab.name, i);
            ColorButton colBtn = button.GetComponent<ColorButton>();
            colBtn.PaintColor = color;
        }
    }

    /// <summary>
    /// A failed file listing is handled as an empty one, so drawingsReceived still becomes true and
    /// Start can continue.
    /// </summary>
    private void OnDrawingsReceived(ProfileRequestData data) {
        if (data.Error == ProfileErrors.None) {
            var array = data.JSON.GetArray("array");

            StartCoroutine(ProcessWork(array));
        } else {
            StartCoroutine(ProcessWork(new JSONArray()));
        }
    }
    private IEnumerator ProcessWork(JSONArray array) {

        // Waits until the metadata has filled infoDict, so file names can be matched to drawings.
        while (infoDict.Count == 0) {
            yield return null;
        }

        for (int i = 0; i < array.Length; i++) {
            var filename = array[i].Str;
            // we are not interested in miniatures here
            if (!filename.Contains("miniature")) {
                // The text before the first underscore is the drawing id, matching the
                // "{id}_{index}.png" names that Save writes; "cat_2.png" adds a work to drawing
                // "cat".
                var fields = filename.Split('_');
                var actorId = fields[0];
                if (infoDict.ContainsKey(actorId)) {
                    infoDict[actorId].AddWork(filename);
                } else {
                    Debug.LogError(string.Format("Failed to find drawing info of {0}", filename));
                }
            }
        }

        // IsLoadableLoaded also reports this flag.
        drawingsReceived = true;
    }

    /// <summary>
    /// Rebuilds the miniature grid for currentCategory, loading the miniatures one after another
    /// and creating each button as its image arrives. The grid stays hidden until all buttons are
    /// in place.
    /// </summary>
    IEnumerator UpdateCurrentCategory() {
        inTransition = true;
        // BusyPanel stays off while the banner is showing; CloseBanner turns it on if loading is
        // still going.
        if (!GameBanner.activeSelf) {
            BusyPanel.SetActive(true);
        }

        imagesGrid.gameObject.SetActive(false);
        int nbChilds = imagesGrid.transform.childCount;
        for (int i = nbChilds - 1; i >= 0; i--) {
            Destroy(imagesGrid.transform.GetChild(i).gameObject);
        }

        foreach (var info in infos) {
            if (info.Enabled && info.Category == currentCategory) {
                Texture2D image = new Texture2D(MiniatureSize , MiniatureSize , TextureFormat.ARGB32 , false, true);
                string miniaturePath = info.GetMiniaturePath();
                yield return StartCoroutine(DoLoadIntoImage(miniaturePath, image));

                GameObject btn = CreateImageButton(imagesGrid.transform , image);

                // The button name is the drawing id, which HandleImageClicked looks up in
                // infoDict.
                btn.name = info.Id;
                
            }
        }
		
		imagesGrid.gameObject.SetActive(true);

		// Resets the scroll position to zero on both axes once the grid is rebuilt.
		imagesScrollRect.normalizedPosition = Vector2.zero;

		yield return null;
        inTransition = false;
        BusyPanel.SetActive(false);
    }

    /// <summary>
    /// Clones the hidden image template under the given parent with a random tilt between -5 and 5
    /// degrees. The template must have a child named "RawImage" to show the texture.
    /// </summary>
    GameObject CreateImageButton(Transform daddy,Texture2D tex) {
        GameObject button = Instantiate(imageButton) as GameObject;
        button.SetActive(true);
        button.transform.SetParent(daddy , false);
        button.transform.localScale = Vector3.one;
        float rad = UnityEngine.Random.Range(-5f , 5f);
        rotVector.z = rad;
        button.transform.localRotation = Quaternion.Euler(rotVector);

        GameObject child = button.transform.Find("RawImage").gameObject;
        RawImage rawImage = child.GetComponent<RawImage>();
        rawImage.texture = tex;

        return button;
    }

    public void OnCategoryClicked(GameObject sender) {

        // The previous selection is released even when the click is then ignored because a
        // transition is running.
        if (selectedCategoryButton != null && selectedCategoryButton != sender.GetComponent<UGUIButtonScale>()) {
            selectedCategoryButton.ReleaseSelection();
        }

        if (inTransition) {
            return;
        }
        // Clicking the current category does nothing; a new category is stored in PlayerPrefs and
        // the grid is rebuilt.
        if (sender.name != currentCategory) {
            Debug.Log(sender.name);
            currentCategory = sender.name;
            selectedCategoryButton = sender.GetComponent<UGUIButtonScale>();
            PlayerPrefs.SetString(CategoryPrefsKey, currentCategory);
            StartCoroutine(UpdateCurrentCategory());
        }
    }

    public void OnImageClicked(GameObject sender)
    {
        if (inTransition) {
            return;
        }

        StartCoroutine(HandleImageClicked(sender));
    }

    private IEnumerator HandleImageClicked(GameObject sender) {
        // Work buttons are named "work_{i}", so "work_2" yields index 2. Choosing another work
        // first saves the current one and, if that save succeeded, refreshes the grid so its
        // miniature appears, then loads the chosen work.
        if (sender.name.Contains("work")) {
            int index = int.Parse(sender.name.Split('_')[1]);
            if (currentWorkIndex != index) {
                yield return StartCoroutine(Save());
                if (drawTexture.IsSaved) {
                    yield return StartCoroutine(UpdateWorkGrid());
                }
                yield return StartCoroutine(OpenWorkImage(index));
            }
        } else {
            // Other buttons are named by drawing id; opening with -1 loads the outline alone as a
            // new work.
            var info = infoDict[sender.name];
            if (info.Unlocked) {
                yield return StartCoroutine(OpenImage(info, -1));
            } else {
                yield return StartCoroutine(OpenImage(info, -1));
            }
        }
    }

    /// <summary>
    /// Does nothing when no drawing is open. After a successful save, the work is recorded on the
    /// drawing; for non-story drawings the action is also reported and the corridor drawing manager
    /// is notified.
    /// </summary>
    public IEnumerator Save() {
        if (currentDrawingInfo == null) {
            yield break;
        }

        yield return StartCoroutine(drawTexture.Save(CurrentFilename));
        if (drawTexture.IsSaved) {
            currentDrawingInfo.AddWork(CurrentFilename);
            if (!currentDrawingInfo.StoryDrawing) {
                Actions.MadeDrawing(Path.GetFileNameWithoutExtension(CurrentFilename));
                GameController.Story.CorridorDrawingMan.NotifyImageSaved(CurrentFilename);
            }
        }
    }

    /// <summary>
    /// Loads the outline, rebuilds the work grid, then optionally loads a saved work. After each
    /// wait it stops if currentDrawingInfo has changed, which OnDrawingExitClicked causes by
    /// clearing it during a load.
    /// </summary>
    IEnumerator OpenImage(DrawingInfo info , int workIndex) {
        inTransition = true;
        BusyPanel.SetActive(true);
		ShowDrawPanels(true);

        currentDrawingInfo = info;

        Texture2D image = new Texture2D(DrawImageSize , DrawImageSize , TextureFormat.ARGB32 , false, true);
        string defaultImagePath = info.GetImagePath();
        yield return StartCoroutine(DoLoadIntoImage(defaultImagePath, image));
        if (currentDrawingInfo != info) {
            inTransition = false;
            yield break;
        }

        yield return StartCoroutine(UpdateWorkGrid());
        if (currentDrawingInfo != info) {
            inTransition = false;
            yield break;
        }

        // The work grid holds one button per existing work, so with three works the new drawing
        // gets index 3 and saves as "{id}_3.png" unless a work index is opened below.
        currentWorkIndex = workGrid.transform.childCount;
        drawTexture.LoadTexture(image);
        if (workIndex >= 0) {
            yield return StartCoroutine(OpenWorkImage(workIndex));
        }
        if (currentDrawingInfo != info) {
            inTransition = false;
            yield break;
        }
		ShowDrawPanels(true);

		// BusyPanel stays up for one extra second after everything is shown.
		yield return new WaitForSeconds(1);
        BusyPanel.SetActive(false);
        inTransition = false;
    }

    /// <summary>
    /// Waits for drawTexture to have the outline loaded, giving up if the drawing is closed in the
    /// meantime. It then points currentWorkIndex at this work so later saves overwrite it.
    /// </summary>
    IEnumerator OpenWorkImage(int index) {
        while (!drawTexture.IsLoaded) {
            if (currentDrawingInfo == null) {
                yield break;
            }
            yield return null;
        }
        BusyPanel.SetActive(true);
        currentWorkIndex = index;
        Texture2D image = new Texture2D(DrawImageSize, DrawImageSize, TextureFormat.ARGB32, false, true);
        string workImagePath = currentDrawingInfo.GetWorkImagePath(index);
        yield return StartCoroutine(DoLoadIntoImage(workImagePath, image));
        if (currentDrawingInfo == null) {
            yield break;
        }

        if (image != null) {
            drawTexture.LoadWorkTexture(image);
        }
        yield return new WaitForSeconds(1f);
        BusyPanel.SetActive(false);
    }

    IEnumerator DoLoadIntoImage(string path, Texture2D image) {
        using (WWW www = new WWW(path)) {
            yield return www;
            if (string.IsNullOrEmpty(www.error)) {
                www.LoadImageIntoTexture(image);
                image.Apply();
            } else {
                Debug.LogError(string.Format("Failed to load image {0} : {1}", path, www.error));
            }
        }
    }

    IEnumerator UpdateWorkGrid() {
        int nbChilds = workGrid.transform.childCount;
        for (int i = nbChilds - 1; i >= 0; i--) {
            Destroy(workGrid.transform.GetChild(i).gameObject);
        }

        // Destroy takes effect at the end of the frame, so waiting one frame keeps the old buttons
        // out of the childCount that OpenImage reads as the next work index.
        yield return null;

        if (currentDrawingInfo == null) {
            yield break;
        }
        string[] miniaturePaths = currentDrawingInfo.GetWorkMiniaturePaths();
        int count = miniaturePaths.Length;
        for(int i = 0; i < count; i++) {

            Texture2D image = new Texture2D(MiniatureSize, MiniatureSize, TextureFormat.ARGB32, false, true);
            yield return StartCoroutine(DoLoadIntoImage(miniaturePaths[i], image));

            GameObject btn = CreateImageButton(workGrid.transform, image);

            // Names follow the "work_{i}" pattern that HandleImageClicked parses.
            btn.name = string.Format("work_{0}", i);
        }

        if (WorkOnASingleImage) {
            workScrollButtons.SetActive(false);
            workGrid.SetActive(false);
            yield break;
        }

        // Scroll buttons are shown only when there are more than three works.
        workScrollButtons.SetActive(workGrid.transform.childCount > 3);
		workScrollbar.value = 0;
    }

    /// <summary>
    /// Outline textures are cleared from both materials first. When idle, it saves and closes
    /// through CloseImage; during a load, it unloads without saving and clears currentDrawingInfo
    /// so the pending coroutines stop.
    /// </summary>
    public void OnDrawingExitClicked() {

        drawTexture.BrushMaterial.SetTexture("_Outline", null);
        drawTexture.BucketMaterial.SetTexture("_Outline", null);

        if (!inTransition) {
            drawTexture.ClearBrushTextures();
            StartCoroutine(CloseImage());
        }
        else
		{
            drawTexture.Unload();
            currentDrawingInfo = null;
            BusyPanel.SetActive(false);
            ShowDrawPanels(false);
        }
    }

    /// <summary>
    /// Ends the game with ReportToAPI turned off.
    /// </summary>
    public void OnExitClicked() {
        Resources.UnloadUnusedAssets();

        var p = GameParams.CreateInstance<GameParams>();
        p.ReportToAPI = false;

        Messenger.Broadcast<GameParams>(Messages.GameEnded, p);
    }

    public void OnInstructionsClicked() {

        // BusyPanel, the exit button and the instructions button are hidden while the instructions
        // show; CloseInstructions restores them.
        Instructions.SetActive(true);
        BusyPanel.SetActive(false);
        exitButton.SetActive(false);

        instructionsButton.SetActive(false);

        Instructions.FindChild("Lornevel").SetActive(true);

    }

    public void CloseInstructions() {
        Instructions.SetActive(false);
        // The exit button is restored only outside the draw view, where backButton is inactive.
        if (!backButton.activeSelf) {
            exitButton.SetActive(true);
        }
        instructionsButton.SetActive(true);
        if (inTransition) {
            BusyPanel.SetActive(true);
        }
    }
    public void CloseBanner() {
        GameBanner.SetActive(false);
        if (inTransition) {
            BusyPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Saves and unloads the drawing. In single-image mode it records the saved file name in the
    /// scene parameters and ends the game after two seconds, instead of returning to the
    /// categories.
    /// </summary>
    IEnumerator CloseImage() {
        BusyPanel.SetActive(true);
        inTransition = true;
        yield return StartCoroutine(Save());
        drawTexture.Unload();
        if (WorkOnASingleImage) {
            if (drawTexture.IsSaved) {
                gameParam.LastDrawnImageFilename = CurrentFilename;
            }
            yield return new WaitForSeconds(2f);

            Messenger.Broadcast(Messages.GameEnded , (GameParams)gameParam);
            yield break;
        }

        currentDrawingInfo = null;
        yield return new WaitForSeconds(.5f);
        inTransition = false;
		ShowDrawPanels(false);
        BusyPanel.SetActive(false);
    }

    /// <summary>
    /// The draw view (drawing, works, palette and back button) and the category view (categories
    /// and exit button) are always shown as opposites.
    /// </summary>
    private void ShowDrawPanels(bool value)
	{
 		drawPanel.SetActive(value);
		workPanel.SetActive(value);
		palletPanel.SetActive(value);
		exitButton.SetActive(!value);
		categoryPanel.SetActive(!value);
        backButton.SetActive(value);
 	}
    
	/// <summary>
	/// Scroll buttons start a continuous scroll that lasts until this method zeroes both amounts.
	/// </summary>
	public void StopScroll() {
        scrollPalletAmount = 0;
        scrollWorkAmount = 0;
    }

    public void ScrollWorkUp() {
        if (inTransition) {
            return;
        }
        scrollWorkAmount = scrollspeed;
    }

    public void ScrollWorkDown() {
        if (inTransition) {
            return;
        }
        scrollWorkAmount = -scrollspeed;
    }

    public void ScrollPalletUp() {
        if (inTransition) {
            return;
        }
        scrollPalletAmount = scrollspeed;
    }

    public void ScrollPalletDown() {
        if (inTransition) {
            return;
        }
        scrollPalletAmount = -scrollspeed;
    }

    /// <summary>
    /// Only one scrollbar moves per step, and the work list takes precedence. The size panel is
    /// shown once per click while the brush is active; clicks that arrive during its animation are
    /// dropped.
    /// </summary>
    void FixedUpdate() {
        if (scrollWorkAmount != 0) {
            workScrollbar.value += scrollWorkAmount;
        }
        else if (scrollPalletAmount != 0) {
            palletScrollbar.value += scrollPalletAmount;
        }

        if (ActiveTool == PaintTool.PaintBrush)
            if (toolClicked) {
                toolClicked = false;
                if (!animationRunning) {
                    StartCoroutine(ShowSizes());
                }
            }
    }

    /// <summary>
    /// Slides the size panel in, keeps it visible for three seconds, then slides it back.
    /// </summary>
    IEnumerator ShowSizes() {
        animationRunning = true;
        SizePanel.GetComponent<TweenPos>().Toggle();

        yield return new WaitForSeconds(3f);
        SizePanel.GetComponent<TweenPos>().Toggle();
        animationRunning = false;
    }

    /// <summary>
    /// Highlights the chosen outline and maps the index to a brush width: 0 gives 20, 1 gives 16, 2
    /// gives 10 and 3 gives 4. Any other index within sizeOutlines also gives 20, and an index
    /// outside it throws before the width is set.
    /// </summary>
    public void OnSizeClicked(int index) {

        for (int i = 0; i < sizeOutlines.Length; i++) {
            sizeOutlines[i].enabled = false;
        }

        sizeOutlines[index].enabled = true;

        switch (index) {
            case 3:
                drawTexture.lineWidth = 4;
                break;
            case 2:
                drawTexture.lineWidth = 10;
                break;
            case 1:
                drawTexture.lineWidth = 16;
                break;
            default:
                drawTexture.lineWidth = 20;
                break;
        }
    }

    /// <summary>
    /// Reports the screen as loaded once ProcessWork has finished matching work files.
    /// </summary>
    public bool IsLoadableLoaded {
        get { return drawingsReceived; }
    }

    public bool UnregisterWhenFinished {
        get { return true; }
    }
}
/// <summary>
/// Scene parameters for the drawing screen. An ImageId switches to single-image mode, and
/// CloseImage writes LastDrawnImageFilename back before ending the game.
/// </summary>
public class DrawGameParams : GameParams {
    public string[] ShowCatagories { get; set; }
    public string ImageId { get; set; }

    /// <summary>
    /// -1 means no saved work; OpenImage only loads a work when the value is zero or more.
    /// </summary>
    private int workIndex = -1;
    public int WorkIndex { get { return workIndex; } set { workIndex = value; } }
    public string ActorId { get; set; } 
	public string LastDrawnImageFilename { get; set; }
}
