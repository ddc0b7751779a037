using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Loca;
using Lornevel.UI;
using Lornevel.Networking;

public class UIController : MonoSingleton<UIController>, ISceneLoadable, ISoundEffect
{
	public string[] panelsToPreload;
	public GameObject uiRootParent;
	public GameObject uiOverlayParent;
	public GameObject uiCamera;
	public EventSystem eventSystem;
	public RawImage screenshotImage;
	public Camera screenshotCamera;

	public static readonly float Height = 576f;
	public static readonly float Width = 1024f;
	public static readonly float AspectRatio = Width / Height;

	private static readonly string loadScreenPanelName = "LoadscreenPanel";
	private static readonly string hudPanelName = "HUDPanel";
	private static readonly string busyPanelName = "BusyPanel";
	private static readonly string NoConnectionPanelName = "ConnectionLostPanel";
	private static readonly string balloonName = "BalloonWidget";

	
	private Image blockerImage;
	private string openingPanel;
	private UGUILoadScreenController loadScreenController;
	private Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
	private List<GameObject> activePanels = new List<GameObject>();
	private GameObject hudPanel;
	private GameObject busyPanel;
	private GameObject noConnectionPanel;
	private readonly WaitForSeconds checkScreenSizeInterval = new WaitForSeconds(1f);
	private int busyRequests;
	private int blockingRequests;
	private int hideHUDRequests;
	
	private Vector2 screenSize;
	private AudioSource oneShotPlayer;

	
	public bool IsLoadscreenActive
	{
		get
		{
			if (loadScreenController == null)
			{
				return false;
			}
			return loadScreenController.IsActive;
		}
	}

	public bool GUIIsShowing
	{
		get { return activePanels.Count > 0; }
	}

	public bool IsBusy
	{
		get { return busyRequests > 0; }
	}

	public bool IsHUDShowing
	{
		get
		{
			return hudPanel != null && hudPanel.gameObject.activeSelf;
		}
	}

	public bool IsBlockingMouseInput
	{
		get
		{
			return blockerImage.enabled;
		}
	}

	public bool IsMouseOverGUI
	{
		get
		{
			// panels
			if (activePanels.Count > 0)
			{
				return true;
			}
			RaycastHit hit;
			var ray = uiCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 50f, 1 << LayerMask.NameToLayer("UI")) && hit.transform.IsChildOf(transform))
			{
				return true;
			}
			return false;
		}
	}

	public bool IsLoadableLoaded
	{
		get
		{
			bool result = panels.Count >= 4;
			result = result && panels.ContainsKey(hudPanelName);
            result = result && panels.ContainsKey(busyPanelName);
			result = result && panels.ContainsKey(loadScreenPanelName);
            result = result && panels.ContainsKey(NoConnectionPanelName);
			return result;
		}
	}

	bool ISceneLoadable.UnregisterWhenFinished
	{
		get
		{
			return false;
		}
	}

	private GameObject TopMostPanel
	{
		get
		{
			return activePanels.Count > 0 ? activePanels[0] : null;
		}
	}

	private BasePlayerCamera PlayerCamera
	{
		get
		{
			return GameController.Instance.PlayerCamera;
		}
	}

	public RectTransform ScreenRect
	{
		get
		{
			return uiRootParent.GetComponent<RectTransform> ();
		}
	}

	public bool IsImageOverlayEnabled
	{
		get
		{
			return screenshotImage.gameObject.activeSelf;
		}
	}

	#region public methods
	

	public override void Init ()
	{
		oneShotPlayer = gameObject.AddComponent<AudioSource>();

		blockerImage = uiRootParent.GetComponent<Image>();

		GameController.Instance.RegisterLoadable(this);

		StartCoroutine (LoadPanels ());		// load panels

		Messenger.AddListener ( Messages.GameplayAborted , OnGameAborted );
		Messenger.AddListener(Messages.PreGameReset, PreGameReset);
	}

	private void OnGameAborted ()
	{
		CloseAllPanels();
		QuestionPanelParams questionParameters = new QuestionPanelParams()
		{
			PanelType = QuestionPanelType.Unclosable,
			Text = TextLocalization.Get("Network_Lost")
		};
		OpenPanel(UGUIQuestion.PanelName, questionParameters);
	}

	private void PreGameReset()
	{
		CloseAllPanels();
	}

	private IEnumerator LoadPanels ()
	{
		yield return AssetBundleManager.Instance.DownloadAssetBundle("shaders.assetbundle");
		StartCoroutine( CreatePanel(loadScreenPanelName) );
		StartCoroutine( CreatePanel(hudPanelName) );
        StartCoroutine (CreatePanel (busyPanelName));
        StartCoroutine (CreatePanel (NoConnectionPanelName));

		while ( !IsLoadableLoaded )		// loop until all panels containes
		{
			yield return null;
		}

		if ( panels.ContainsKey(loadScreenPanelName) )
		{
			GameObject loadScreen = panels[loadScreenPanelName];
			loadScreen.transform.localPosition = new Vector3(0,0,-1);
			loadScreenController = loadScreen.GetComponent<UGUILoadScreenController>();
		}
		else
		{
			#if !UNITY_WP8 && !UNITY_WP8_1
			if (!PathInfo.IsLive) Debug.LogError("Failed to create load screen panel!");
			#endif
		}

		if ( panels.ContainsKey(hudPanelName) )
		{
			hudPanel = panels[hudPanelName];
			hudPanel.SetActive(false);
		}
		else
		{
			#if !UNITY_WP8 && !UNITY_WP8_1
			if (!PathInfo.IsLive) Debug.LogError("Failed to create HUD panel!");
			#endif
		}

        if (panels.ContainsKey(busyPanelName))
        {
            busyPanel = panels[busyPanelName];
            busyPanel.SetActive(false);
        }
        else
        {
            #if !UNITY_WP8 && !UNITY_WP8_1
            if (!PathInfo.IsLive) Debug.LogError("Failed to create busy panel!");
			#endif
        }

        if (panels.ContainsKey(NoConnectionPanelName))
        {
            noConnectionPanel = panels[NoConnectionPanelName];
            noConnectionPanel.SetActive(false);
        }
        else
        {
            #if !UNITY_WP8 && !UNITY_WP8_1
            if (!PathInfo.IsLive) Debug.LogError("Failed to create ConnectionLostPanel!");
			#endif
        }

		StartCoroutine(PreloadAssetBundles());
        StartCoroutine(CheckScreenSizeChanged());
	}

	private IEnumerator PreloadAssetBundles()
	{
		foreach (var panel in panelsToPreload)
		{
			AssetBundleManager.Instance.PreloadAssetBundle(GetAssetBundlePath(panel));
		}
		while (!ProfileMan.HasProfile)
		{
			yield return null;
		}
		AssetBundleManager.Instance.PreloadAssetBundle(string.Format("{0}{1}Maps.assetbundle", PathInfo.AssetbundleBaseURL, GameController.Instance.CurrentStoryName));
	}

	private string GetAssetBundlePath(string panelName)
	{
		return string.Format("{0}{1}.assetbundle", PathInfo.AssetbundleBaseURL, panelName);
	}

	public bool IsPanelActive(string panelName)
	{
		return panels.ContainsKey(panelName) && panels[panelName].activeSelf;
	}
	
	public GameObject GetActivePanel(string panelName)
	{
		if (IsPanelActive(panelName))
		{
			return panels[panelName];
		}
		return null;
	}

	public GameObject GetPanel(string panelName)
	{
		if (panels.ContainsKey(panelName))
		{
			return panels[panelName];
		}
		return null;
	}

	public bool OpenPanel(string panelName)
	{
		return OpenPanel(panelName, new object(), null);
	}

	public bool OpenPanel(string panelName, Action<IPanelController> callback)
	{
		return OpenPanel(panelName, new object(), callback);
	}

	public bool OpenPanel(string panelName, object param)
	{
		return OpenPanel(panelName, param, null);
	}

	public bool OpenPanel(string panelName, object param, Action<IPanelController> callback)
	{
		if (!string.IsNullOrEmpty(openingPanel) || IsPanelActive(panelName))
		{
			Debug.LogWarningFormat("'{0}' is already open or opening, or another panel is opening at the same time{1}", panelName, !string.IsNullOrEmpty(openingPanel) ? string.Format("\nOpening panel was set to '{0}'.", openingPanel) : string.Empty);
			return false;
		}
		openingPanel = panelName;

		StartCoroutine(DoOpenPanel(panelName, param, callback));

		return true;
	}

	IEnumerator DoOpenPanel(string panelName, object param, Action<IPanelController> callback)
	{
		BlockAllMouseInput(true);

		if (!panels.ContainsKey(panelName))
		{
			yield return StartCoroutine(CreatePanel(panelName));
		}

		BlockAllMouseInput(false);

		if (panels.ContainsKey(panelName))
		{
			GameController.Instance.PauseGame(false);

			GameObject panel = panels[panelName];
			IPanelController panelController = (IPanelController)panel.GetComponent(typeof(IPanelController));

			if (panelController.BlockBackgroundMouseClicks)
			{
				BlockAllMouseInput(true);
			}

			if (panelController.BlurBackground && PlayerCamera != null)
			{
				PlayerCamera.ApplyBlur();
			}

			yield return null;

			while (string.IsNullOrEmpty(TextLocalization.CurrentLanguage))
			{
				yield return null;
			}

			activePanels.Insert(0, panel);
			panel.SetActive(true);
			panelController.CallbackOnExit = callback;
		    panel.SendMessage("Open", param, SendMessageOptions.DontRequireReceiver);

            GoogleAnalyticsHelper.LogScreen(panelName);
		}
		else
		{
			Debug.LogWarning("Failed to create " + panelName);
		}

		openingPanel = string.Empty;
	}

	/**
	 *	Create Panel in front of main Camera
	 */
	private IEnumerator CreatePanel(string panelName)
	{
		if (panels.ContainsKey(panelName))
		{
			yield break;
		}

		// load panel from resources
		GameObject panelPrefab = Resources.Load<GameObject>(panelName);

		string url = GetAssetBundlePath(panelName).ToLower();
		if (panelPrefab == null)
		{
			yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));

			var bundle = AssetBundleManager.Instance.GetAssetBundle(url);
			if (bundle != null)
			{
				if (panels.ContainsKey(panelName))
				{
					Debug.LogWarningFormat("Double load of {0}", panelName);
					yield break;
				}

				var req = bundle.LoadAssetAsync(panelName, typeof(GameObject));
				yield return req;

				panelPrefab = req.asset as GameObject;
			}
			else
			{
				Debug.LogWarningFormat("Failed to download {0} via {1}", panelName, url);
			}
		}

		if (panelPrefab != null)
		{
			panelPrefab.SetActive(false);

			// instantiate panel in manager group
			GameObject panel = (GameObject)GameObject.Instantiate(panelPrefab);

			if (panel != null)
			{
				IPanelController panelController = (IPanelController)panel.GetComponent(typeof(IPanelController));

				panels.Add(panelName, panel);

				Transform parent = panelController.IsOverlay ? uiOverlayParent.transform : uiRootParent.transform;
				panel.transform.SetParent(parent, false);
				panel.name = panelName;

				if (panelController.CreateAsFirstChildOfCanvas)
				{
					panel.transform.SetAsFirstSibling();
				}

                var rectTransform = panel.GetComponent<RectTransform>();
                if (rectTransform != null) rectTransform.sizeDelta = Vector2.zero;
			}
		}
	}

	public void RemovePanel(GameObject go)
	{
		if (TopMostPanel != null && go.transform.IsChildOf(TopMostPanel.transform))
		{
			if (activePanels.Count == 0)
			{
				return;
			}

			TopMostPanel.SetActive(false);
			IPanelController panelController = (IPanelController)TopMostPanel.GetComponent(typeof(IPanelController));

			if (panelController.BlockBackgroundMouseClicks)
			{
				BlockAllMouseInput(false);
			}

			panelController.StopAudio();

			if (panelController.BlurBackground && PlayerCamera != null)
			{
				PlayerCamera.RemoveBlur();
			}

			activePanels.RemoveAt(0);
            
			GameController.Instance.ResumeGame ();
		}

        Resources.UnloadUnusedAssets();
	}

	public void DestroyPanel(string panelName)
	{
		if (panels.ContainsKey(panelName))
		{
			GameObject go = panels[panelName];
			IPanelController panelController = (IPanelController)go.GetComponent(typeof(IPanelController));

			if (panelController.BlockBackgroundMouseClicks)
			{
				BlockAllMouseInput(false);
			}
			
			panelController.StopAudio();
			
			if (panelController.BlurBackground && PlayerCamera != null)
			{
				PlayerCamera.RemoveBlur();
			}

			panels.Remove(panelName);
			if (activePanels.Contains(go))
			{
				activePanels.Remove(go);
				GameController.Instance.ResumeGame();
			}
			Destroy(go);
			string assetBundlePath = GetAssetBundlePath(panelName);
			AssetBundleManager.Instance.Unload(assetBundlePath, true);
		}

        Resources.UnloadUnusedAssets();
	}

	public void CloseAllPanels()
	{
		while (TopMostPanel != null)
		{
			var controller = TopMostPanel.GetComponent<UGUIBasePanelController>();
			if (controller == null || controller.DestroyOnClose)
			{
				DestroyPanel(TopMostPanel.name);
			}
			else
			{
				RemovePanel(TopMostPanel);
			}
		}
	}

	/**
	 * Testing screen size changed
	 */
	private IEnumerator CheckScreenSizeChanged()
	{
		while (true)
		{
			if (screenSize.x != Screen.width || screenSize.y != Screen.height)
			{
                screenSize = new Vector2(Screen.width, Screen.height);
				foreach(GameObject panel in activePanels)
				{
					IPanelController panelController = (IPanelController)panel.GetComponent(typeof(IPanelController));
					panelController.UpdateScreenSize();
				}
			}
			
			yield return checkScreenSizeInterval;
		}
	}

	public void ShowUI(float time = 0)
	{
		Invoke("DoShowUI", time);
	}
	
	private void DoShowUI()
	{
		ShowUI(true);
	}
	
	public void ShowUI(bool show)
	{
		uiCamera.SetActive(show);
		if (show)
		{
			CheckIfHUDMustBeDisplayed();
		}
	}

	public void FadeInLoadScreen(float seconds)
	{
		HidePopupImmediatly();
		if (loadScreenController != null)
		{
			loadScreenController.Show(seconds);
		}
		else
		{
			Debug.LogWarning("loadscreen wasn't loaded on fadein!");
		}
	}

	public void FadeOutLoadScreen(float seconds)
	{
		// re-enable hud if there isn't another panel
		CheckIfHUDMustBeDisplayed();
		if (loadScreenController != null)
		{
			loadScreenController.Hide(seconds);
		}
		else
		{
			Debug.LogWarning("loadscreen wasn't loaded on fadeout!");
		}
	}

	public void DisplayMessage(string textKey)
	{
		QuestionPanelParams questionParameters = new QuestionPanelParams()
		{
			PanelType = QuestionPanelType.Ok,
			Text = TextLocalization.Get(textKey)
		};
		OpenPanel(UGUIQuestion.PanelName, questionParameters);
	}

	#endregion

	#region private

	void Update()
	{
		if (busyPanel != null)
		{
			busyPanel.SetActive(IsBusy || AssetBundleManager.Instance.IsBusy);
		}

		if (noConnectionPanel != null)
		{
			noConnectionPanel.SetActive(!GameController.Instance.IsInternetAvailable);
		}

		if (Input.GetKeyDown(KeyCode.Escape) && TopMostPanel != null && (TopMostPanel.GetComponent(typeof(IPanelController)) as IPanelController).CanBeClosedWithEsc)
		{
			(TopMostPanel.GetComponent(typeof(IPanelController)) as IPanelController).OnExitClicked();
		}
	}

	public void SetBusy(bool busy)
	{
		if (busyPanel == null)
		{
			return;
		}

		busyRequests += busy ? 1 : -1;

		if (busyRequests < 0)
		{
			Debug.LogWarning("Somebody asked to end busy display too much");
			busyRequests = 0;
		}
	}

	public void BlockAllMouseInput(bool block, float delay)
	{
		StartCoroutine(DoBlockAllMouseInput(block, delay));
	}

	IEnumerator DoBlockAllMouseInput(bool block, float delay)
	{
		yield return new WaitForSeconds(delay);
		BlockAllMouseInput(block);
	}

	public void BlockAllMouseInput(bool block)
	{
	    if (block)
	    {
	        blockingRequests++;
	    }
        else
        {
            blockingRequests--;
        }

		blockerImage.enabled = blockingRequests > 0;

		if (blockingRequests < 0)
		{
			Debug.LogWarning("Somebody unblocked mouseinput too much");
			blockingRequests = 0;
		}
	}

	public void OneShot(AudioClip clip)
	{
		SyncWithGameVolume();
		if (clip.loadState == AudioDataLoadState.Loaded)
		{
			oneShotPlayer.PlayOneShot(clip);
		}
	}

	public void SyncWithGameVolume()
	{
		oneShotPlayer.volume = GameController.Instance.SoundEffectsMan.Volume;
	}

	public void EnableScreenshotLayer(Texture2D texture)
	{
		screenshotImage.texture = texture;
		screenshotImage.gameObject.SetActive(true);
		screenshotCamera.gameObject.SetActive(true);
	}

	public void DisableScreenshotLayer()
	{
		screenshotImage.gameObject.SetActive(false);
		screenshotCamera.gameObject.SetActive(false);
	}

	public static void LeaveGame(string message)
	{
		QuestionPanelParams questionParameters = new QuestionPanelParams()
		{
			PanelType = QuestionPanelType.Ok,
			Text = TextLocalization.Get(message)
		};
		Instance.OpenPanel(UGUIQuestion.PanelName, questionParameters, OnLeftGame);
	}
	
	private static void OnLeftGame(IPanelController panel)
	{
		GameController.Instance.ResetStory();
	}

	#region balloons
	public static void RemoveBalloons(GameObject go)
	{
		UGUIBalloonController.RemoveBalloons(go);
	}

	public static bool HasBalloon(GameObject go)
	{
		return UGUIBalloonController.HasBalloon(go);
	}

	public void ShowOnelinerBalloon(BalloonParams parameters)
	{
		StartCoroutine(YieldForOnelinerBalloon(parameters));
	}

	public IEnumerator YieldForOnelinerBalloon(BalloonParams parameters)
	{
		while(!gameObject.activeSelf || parameters.ActorInstance == null)
		{
			yield return null;
		}

		if (UGUIBalloonController.HasBalloon(parameters.ActorInstance))
		{
			Debug.LogWarning(string.Format("{0} is already displaying a oneliner with id {1}", parameters.ActorInstance.name, parameters.OnelinerId));
		}

		GameObject balloon = null;
		yield return StartCoroutine(LoadBalloonObject(balloonName, (result) => { balloon = result;}));

		UGUIBalloonController balloonController = balloon.GetComponent<UGUIBalloonController>();
		yield return StartCoroutine(balloonController.Open(parameters));
	}
	
	public IEnumerator LoadBalloonObject(string objName, Action<GameObject> catchResult)
	{
		UnityEngine.Object balloon = null;

		if (balloon == null)
		{
			var url = GetAssetBundlePath(objName);
			yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));

			var bundle = AssetBundleManager.Instance.GetAssetBundle(url);
			if (bundle != null)
			{
				balloon = bundle.LoadAsset(objName, typeof(GameObject));
				AssetBundleManager.Instance.Unload(url, false);
			}
		}

		if (balloon == null)
		{
			Debug.LogError("Failed to load balloon resource");
			yield break;
		}

		// Instantiate object:
		GameObject balloonGo = Instantiate(balloon) as GameObject;

		if (balloonGo == null)
		{
			Debug.LogError("Failed to instantiate balloon resource");
			yield break;
		}

		balloonGo.SetActive(true);
		balloonGo.layer = LayerMask.NameToLayer("Default");

		if (catchResult != null)
		{
			catchResult(balloonGo);
		}
	}

	#endregion balloons

	#region hud

	private void CheckIfHUDMustBeDisplayed()
	{
		if (activePanels.Count == 0 && hideHUDRequests == 0 && hudPanel != null)
		{
			if (ProfileMan.Instance.Profile != null)
			{
				ProfileMan.Instance.Profile.UpdateCoins();
			}
			hudPanel.SetActive(true);
		}
	}

	public void HideHUD()
	{
		hideHUDRequests++;
		if (hudPanel != null)
		{
			hudPanel.gameObject.SetActive(false);
		}
	}

	public void ShowHUD()
	{
		hideHUDRequests--;
		if (hideHUDRequests < 0)
		{
			Debug.LogWarning("Too many showhud requests!");
			hideHUDRequests = 0;
		}
		CheckIfHUDMustBeDisplayed();
	}

	public void AskToContinue()
	{
		UGUIHUDController controller = hudPanel.GetComponent<UGUIHUDController>();
		if (controller == null)
		{
			return;
		}
		
		controller.AskToContinue();
	}

	public static void StartCutscene(string name)
	{
		StartCutscene(name, string.Empty, string.Empty);
	}
	
	public static void StartCutscene(string name, string scene, string spawnpoint, bool forceReloadScene = false)
    {
		Instance.OpenPanel("CutscenePanel", new CutscenePanelParams() { AssetBundleName = name, NextScene = scene, SpawnPoint = spawnpoint, ForceReloadScene = forceReloadScene });
	}

	public static void StartCutscene(CutscenePanelParams parameters, Action<IPanelController> callback = null)
	{
		Instance.OpenPanel("CutscenePanel", parameters, callback);
	}

	public void AddToHud(GameObject go)
    {
        if (hudPanel == null)
        {
            return;
        }

        go.transform.parent = hudPanel.transform;
		go.transform.localScale = hudPanel.transform.localScale;
		go.transform.position = hudPanel.transform.position;
    }

	public void SetHudMode(HudMode mode)
	{
		SetHudMode(new UGUIHUDController.HudConfig () {Mode = mode});
	}

	public void SetHudMode(HudMode mode, Action handler)
	{
		SetHudMode (new UGUIHUDController.HudConfig () {Mode = mode, ExitHandler = handler});
	}

	public void SetHudMode(UGUIHUDController.HudConfig config)
	{
		if (hudPanel == null)
		{
			return;
		}
		
		hudPanel.GetComponent<UGUIHUDController>().SetMode(config);
	}

	public UGUIHUDController.HudConfig GetCurrentHudConfig()
	{
		return hudPanel.GetComponent<UGUIHUDController>().GetCurrentConfig();
	}

	/// <summary>
	///	Immediately hides the popup
	/// </summary>
	public void HidePopupImmediatly()
	{
		if (hudPanel == null)
		{
			return;
		}
		UGUIHUDController controller = hudPanel.GetComponent<UGUIHUDController>();
		if (controller == null)
		{
			return;
		}

		controller.popup.Hide();
	}

	public void UpdateMazeHUD(int coinAmount)
	{
		if (hudPanel == null)
		{
			return;
		}
		
		hudPanel.GetComponent<UGUIHUDController>().secretiaCoins.SetSecretiaCoins(coinAmount);
	}

	public void SetCharge(float current, int max)
    {
        if (hudPanel == null)
        {
            return;
        }

        hudPanel.GetComponent<UGUIHUDController>().charge.SetCharge(current, max);
    }
	#endregion hud

	#endregion
}
