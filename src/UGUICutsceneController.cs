using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Lornevel;
using Lornevel.Loca;


/// <summary>
/// Controls a cutscene panel.
/// </summary>
public class CutscenePanelController : MonoBehaviour, IPanelController
{
	static readonly string animTrigger = "PlayDown";


	public System.Action<IPanelController> CallbackOnExit { get; set; }
	CutscenePanelParams parameters;

	CutsceneData data;
	AudioSource audioSource;

	public GameObject image;
	public GameObject projector;
	public GameObject projectorScreen;
	public GameObject display;
	public GameObject textCanvas;
	public Animator intro;

    public Text text;

	public VignettingEffect vignettingEffect;

	/// <summary>
	/// Gets a value indicating whether this <see cref="CutscenePanelController"/> destroy on close.
	/// </summary>
	/// <value>
	/// <c>true</c> if destroy on close; otherwise, <c>false</c>.
	/// </value>
	public bool DestroyOnClose
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="CutscenePanelController"/> block background mouse clicks.
	/// </summary>
	/// <value>
	/// <c>true</c> if block background mouse clicks; otherwise, <c>false</c>.
	/// </value>
	public bool BlockBackgroundMouseClicks
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="CutscenePanelController"/> blur background.
	/// </summary>
	/// <value>
	/// <c>true</c> if blur background; otherwise, <c>false</c>.
	/// </value>
	public bool BlurBackground
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="CutscenePanelController"/> can be closed with esc.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance can be closed with escape; otherwise, <c>false</c>.
	/// </value>
	public bool CanBeClosedWithEsc
	{
		get
		{
			return false;
		}
	}
	
	/// <summary>
	/// Opens the panel and starts loading the cutscene.
	/// </summary>
	public void Open(object param)
	{
		// The vignetting effect is turned off on mobile platforms.
		vignettingEffect.enabled = !Application.isMobilePlatform;
		
		// don'T play at first
		intro.speed = 0;
		
		// save for closing the panel
		this.parameters = param as CutscenePanelParams;
		
		this.audioSource = this.GetComponent<AudioSource>();
		// Places the subtitle canvas before any loading starts.
		UpdateScreenSize();
		StartCoroutine(LoadCutscene());
		FixShaderBug();
	}

	/// <summary>
	/// Fixes the shader bug, AssetBundles would retrieve last opened shader as resource instead of local one.
	/// </summary>
	void FixShaderBug()
	{
		// retrieve renderers
		Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>(); 
		 
		// iterate objects
		foreach (Renderer renderer in renderers)
		{ 
			// iterate materials
			Material[] materials = renderer.sharedMaterials; 
			// All shader names are read first and then every shader is reassigned by name through
			// Shader.Find, which uses the shaders available to the game and not the bundle's copy.
			string[] shaders = new string[materials.Length];
			for (int i = 0; i < materials.Length; ++i)
			{
				// save original shader
				shaders[i] = materials[i].shader.name;
			}

			for (int i = 0; i < materials.Length; ++i)
			{
				// re-assign shader with global instance, never asset bundle
				materials[i].shader = Shader.Find(shaders[i]);
			}
		}
	}

	/// <summary>
	/// Generates the AssetBundle path of a given file. Supports multiple languages. Might be in own class.
	/// </summary>
	/// <returns>The path.</returns>
	/// <param name="filename">Filename.</param>
	private static string GetAssetBundlePath(string filename)
	{
		// The current language is part of the path, so each language loads its own bundle, for
		// example "de/cutscenebundles/x.assetbundle".
		return string.Format("{0}/cutscenebundles/{1}.assetbundle", TextLocalization.CurrentLanguage, filename);
    }

	/// <summary>
	/// Loads the assetbundle cutscene.
	/// </summary>
	/// <returns>The cutscene.</returns>
	IEnumerator LoadCutscene()
	{
		string url = GetAssetBundlePath(this.parameters.AssetBundleName);
		
		GameObject prefab = null;
		
        // load cutscene
        if (prefab == null)
		{
			yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
			
			AssetBundle bundle = AssetBundleManager.Instance.GetAssetBundle(url);
			if (bundle == null)
			{
				Debug.LogError(string.Format("Failed to find bundle at {0}", url), this.gameObject);
				// A bundle that is missing still closes the panel and broadcasts the end of the
				// cutscene. The failure branches below only unload and leave the panel open.
				OnExitClicked();
				yield break;
			}

			var request = bundle.LoadAssetAsync<GameObject>("cutscenedata");
			yield return request;
			prefab = request.asset as GameObject;
		}

		// failed to load prefab
		if (prefab != null)
		{
			// instantiate
			GameObject cutscene = GameObject.Instantiate(prefab) as GameObject;
			if (cutscene != null)
			{
				cutscene.transform.SetParent(this.transform);
				// retrieve cutscene data
				this.data = cutscene.GetComponent<CutsceneData>();
				this.data.LoadAudio();
			}
			else
			{
				Debug.LogError(string.Format("Failed to instantiate prefab in {0}", url), this.gameObject);
				AssetBundleManager.Instance.Unload(url, false);
				yield break;
			}
		}
		else
		{
			Debug.LogError(string.Format("Failed to find prefab in {0}", url), this.gameObject);
			AssetBundleManager.Instance.Unload(url, false);
			yield break;
		}
		
		// unload the bundle, keeping the loaded assets
		AssetBundleManager.Instance.Unload(url, false);
		
		// start playing
		StartCoroutine(Play());
	}
	
	/// <summary>
	/// Plays the animation and dialogues, then applies next steps given as param.
	/// </summary>
	IEnumerator Play()
	{
		GameController.Instance.MusicMan.StopMusic();
		GameController.Instance.SoundEffectsMan.FadeSoundsOut();
		
		display.SetActive(false);
		textCanvas.SetActive(false);
		
		projector.SetActive(true);
		intro.speed = 1;
		
		intro.SetTrigger(animTrigger); 
		// These timings follow the projector animation: the screen appears after 1 s and the
		// frames start 2 s later.
		yield return new WaitForSeconds(1);
		projectorScreen.SetActive(true);
		yield return new WaitForSeconds(2); 
		display.SetActive(true);
		
		AudioSource displayAudioSource = display.GetComponent<AudioSource>();
		displayAudioSource.volume = GameController.Instance.EffectsVolume;
		
		textCanvas.SetActive(true);
		
		// Asset bundle holds both images and clips per frame.
		for(int i = 0; i < this.data.images.Length; i++)
		{
			// swap to next image
			this.image.GetComponent<Renderer>().material.mainTexture = this.data.images[i];
		
			// play voice
			audioSource.volume = GameController.Instance.VoicesVolume;
			// data.clips must have at least as many entries as data.images. Each image's asset
			// name doubles as its subtitle localization key.
			audioSource.PlayOneShot(this.data.clips[i]);
			
			text.text = TextLocalization.Get(this.data.images[i].name);

			// wait until clip is finished
			yield return new WaitForSeconds(this.data.clips[i].length);
		}
		
		display.SetActive(false);
		textCanvas.SetActive(false);

		GameController.Instance.SoundEffectsMan.FadeSoundsIn();
		
		// next action?
		if (!string.IsNullOrEmpty(this.parameters.NextScene) && (this.parameters.ForceReloadScene || GameController.Instance.CurrentScene != this.parameters.NextScene))
		{
			GameController.Instance.LoadScene(this.parameters.NextScene, this.parameters.SpawnPoint, true, null, this.parameters.ForceReloadScene);
		}
		else if (!string.IsNullOrEmpty(this.parameters.SpawnPoint))
		{ 
			// move, no scene change
			GameObject spawnPoint = GameObject.Find(this.parameters.SpawnPoint);
			if (spawnPoint == null)
			{
				Debug.LogError("No spawn named '" + this.parameters.SpawnPoint + "' found");
				// A missing spawn point ends the routine without closing the panel.
				yield break; 
			}
			
			PlayerController player = GameController.Instance.PlayerController;
			player.transform.position = spawnPoint.transform.position; 
			
			// snap camera
			SPPlayerCamera cam = GameController.Instance.PlayerCamera as SPPlayerCamera;
			if (cam != null)
			{
				// Moves the camera to the player at once, since the player was teleported.
				cam.Apply(0, true);
			}
		}
		else
		{
			GameController.Instance.MusicMan.StartDefaultSceneMusic(GameController.Instance.CurrentScene);
		}
		
		// ad done, close
		OnExitClicked();
	}

	public void OnExitClicked()
	{
		UIController.Instance.DestroyPanel(this.gameObject.name);
		// The broadcast carries the bundle name, so listeners can tell which cutscene finished.
		Messenger.Broadcast<string>(Messages.CutsceneEnded, this.parameters.AssetBundleName);

		if (this.CallbackOnExit != null)
		{
			this.CallbackOnExit(this);
		}
	}
	
	public void StopAudio()
	{
	}
	
	public void UpdateScreenSize()
	{
		// Moves the subtitle canvas down by half the screen height, from its local origin.
		textCanvas.GetComponent<RectTransform>().localPosition = Vector3.down * UIController.Instance.ScreenRect.sizeDelta.y / 2;
	}

	public bool IsOverlay
	{
		get
		{
			return false;
		}
	}
	
	public bool CreateAsFirstChildOfCanvas
	{
		get
		{
			return false;
		}
	}
}


/// <summary>
/// Parameters class for a cutscene. States the AssetBundle file name and allows to setup what the panel does after the cutscene.
/// </summary>
public class CutscenePanelParams
{
	public string AssetBundleName { get; set; }
	
	// loads that scene after the cutscene, can be null for nothing
	public string NextScene { get; set; }
	
	// the area to place the player at, can be null for auto selection of music etc 
	public string SpawnPoint { get; set; }
	
	// force scene reload at any rate
	public bool ForceReloadScene { get; set; }
}
