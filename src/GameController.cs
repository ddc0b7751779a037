/*
 * Acts as the persistent hub of the game: it brings up the subsystems at start, moves between
 * scenes, and holds audio, pause and connection state. A scene change works through three
 * parameter dictionaries (previous, current, next). LoadScene or StartGame fills the next one,
 * DoLoadScene shifts the set along and loads the asset bundle and scene, and PostLevelLoad waits
 * for the story, the player and the registered loadables before it fades the load screen out.
 * Mini-games go out through DoStartGame and come back through the GameEnded message. Pause calls
 * nest through a counter, and audio volumes are saved in PlayerPrefs per profile username.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using Lornevel.Story;
using Pathfinding;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoSingleton<GameController>
{
    /// <summary>
    /// Seconds used to fade the load screen out, both after a completed load and after a failed
    /// bundle download.
    /// </summary>
    public static readonly float loadScreenFadeOutTime = 1.5f;
    private static readonly string MusicVolumeKey = "musicvolume";

    private static readonly string EffectsVolumeKey = "effectsvolume";

    private static readonly string VoicesVolumeKey = "voicesvolume";
    
    /// <summary>
    /// Fallback volumes that GetVolume uses when no profile is loaded or no saved value exists for
    /// the key.
    /// </summary>
    private static readonly Dictionary<string, float> defaultVolumes = new Dictionary<string, float> {{MusicVolumeKey, 0.5f}, {VoicesVolumeKey, 0.8f}, {EffectsVolumeKey, 0.8f}};
    /// <summary>
    /// Live volumes read by the volume properties. They start out equal to the defaults and are
    /// overwritten by LoadVolumes once a profile loads, and by SetVolume on every change.
    /// </summary>
    private static readonly Dictionary<string, float> playerVolumes = new Dictionary<string, float> { { MusicVolumeKey, 0.5f }, { VoicesVolumeKey, 0.8f }, { EffectsVolumeKey, 0.8f } };

    /// <summary>
    /// AudioListener volume captured when audio is paused, so it can be restored on unpause.
    /// </summary>
    private float volumeUponPause = 1f;
    private const float loadScreenFadeInTime = 1.7f;

    /// <summary>
    /// Nesting depth of PauseGame calls. Only the change from 0 to 1 pauses, and only the return to
    /// 0 resumes.
    /// </summary>
    private int pauseCounter;
    /// <summary>
    /// Whether the listener was already paused before the outermost PauseGame, so ResumeGame can
    /// return to that state instead of always unpausing.
    /// </summary>
    private bool isListenerSuspendedUponPause;

    private bool isAudioPaused;

    private Story story;
    private GlobalGameData gameData;
    /// <summary>
    /// Keeps AbortGameplay from running its teardown twice. ResetStory clears it again.
    /// </summary>
    private bool gameplayAborted;
    /// <summary>
    /// Set by OnGameEnded so that the next PostLevelLoad restores AudioListener.volume to 1 once,
    /// after leaving a mini-game.
    /// </summary>
    private bool cameFromMinigame;
    /// <summary>
    /// Handles to the running load coroutines, kept so AbortGameplay can stop them partway through.
    /// </summary>
    private Coroutine loadSceneRoutine;
    private Coroutine postLevelLoadRoutine;

    /// <summary>
    /// Objects that must report loaded before PostLevelLoad finishes. RegisterLoadable removes
    /// duplicates.
    /// </summary>
    private List<ISceneLoadable> loadableObjects = new List<ISceneLoadable>();

    /// <summary>
    /// Each dictionary holds "scene", "spawnPoint", "isminigame", "url" and, optionally,
    /// "customParam". nextSceneParams is null between loads unless DoStartGame has queued a return
    /// scene.
    /// </summary>
    private Dictionary<string, object> previousSceneParams;
    private Dictionary<string, object> currentSceneParams;
    private Dictionary<string, object> nextSceneParams;

    private LevelInfo currentSceneInfo;

    /// <summary>
    /// Load progress from 0 to 1. DoLoadScene sets it to fixed milestones (0, 0.1, 0.6, 0.7, 0.8,
    /// 0.9, 1). It is not interpolated.
    /// </summary>
    private float progress = 1f;

    /// <summary>
    /// Is the game currently loading a scene?
    /// </summary>
    public bool IsLoadingAScene { get; private set; }

    /// <summary>
    /// Attaches the request and response to a temporary "API call" tab and sends the report. The
    /// tab is cleared afterwards so that later unrelated reports do not carry this data.
    /// </summary>
    public void ReportAPIError(string errorMessage, string request, string response)
    {
        Bugsnag.AddToTab("API call", "request", request);
        Bugsnag.AddToTab("API call", "response", response);
        Bugsnag.Notify(new Exception(errorMessage));
        Bugsnag.ClearTab("API call");
    }

    /// <summary>
    /// Safe codes for dicionary.
    /// </summary>
    private static bool GetBool(Dictionary<string, object> dict, string key)
    {
        // Returns false for a missing dictionary or key. A present value is unboxed as bool, so it
        // must have been stored as a bool.
        return dict != null && dict.ContainsKey(key) && (bool) dict[key];
    }

    /// <summary>
    /// Safe codes for dicionary.
    /// </summary>
    private static float GetFloat(Dictionary<string, object> dict, string key)
    {
		if (dict == null)
		{
			return 0;
		}
		// Unboxing needs an exact boxed float. The "startTime" value is only ever written through
		// CurrentSceneStartTime, which stores a float.
		return dict.ContainsKey(key) ? (float)dict[key] : 0;
    }


    /// <summary>
    /// Safe codes for dicionary.
    /// </summary>
    private static string GetString(Dictionary<string, object> dict, string key)
    {
        if (dict == null)
        {
            return string.Empty;
        }
        // Returns an empty string, never null, for a missing dictionary or key. That is why
        // callers compare against string.IsNullOrEmpty or against scene names directly.
        return dict.ContainsKey(key) ? (string) dict[key] : string.Empty;
    }

    /// <summary>
    /// Url of the asset bundle 
    /// </summary>
    public string PreviousUrl
    {
        get { return GetString(previousSceneParams, "url"); }
    }

    /// <summary>
    /// SceneObject that was last played (preloading)
    /// </summary>
    public string PreviousScene
    {
        get { return GetString(previousSceneParams, "scene"); }
    }

    /// <summary>
    /// SceneObject that was last played (preloading)
    /// </summary>
    private string PreviousSpawnPoint
    {
        get { return GetString(previousSceneParams, "spawnPoint"); }
    }

    public float PreviousSceneStartTime
    {
        get { return GetFloat(previousSceneParams, "startTime"); }
    }

    /// <summary>
    /// Url of the asset bundle 
    /// </summary>
    private string NextUrl
    {
        get { return GetString(nextSceneParams, "url"); }
    }

    /// <summary>
    /// Scene that is loaded next
    /// </summary>
    private string NextScene
    {
        get { return GetString(nextSceneParams, "scene"); }
    }

    /// <summary>
    /// Is the next scene one of the mini games that are hidden in the menu?
    /// </summary>
    private bool IsNextSceneAMiniGame
    {
        get { return GetBool(nextSceneParams, "isminigame"); }
    }
	
	/// <summary>
	/// True only for a normal, non-mini-game scene whose LevelInfo exists and asks for a player.
	/// PostLevelLoad and Respawn both check it.
	/// </summary>
	private bool CreatePlayerForCurrentScene
	{
		get
		{
            return !IsCurrentSceneAMiniGame && CurrentSceneInfo != null && CurrentSceneInfo.spawnPlayer;
		}
	}

    public LevelInfo CurrentSceneInfo
    {
        // Cached lookup. SetCurrentScene and DoLoadScene reset the cache to null whenever the
        // current scene changes.
        get { return currentSceneInfo ?? (currentSceneInfo = GetLevelInfo(CurrentScene)); }
    }

    public PlatformManager CurrentPlatformMan { get; set; }

    /// <summary>
    /// Current playing level
    /// </summary>
    public string CurrentScene
    {
        // When no scene has been loaded through this controller yet, builds the current parameters
        // lazily from the active scene's name. For example, starting in "Preloader" creates {
        // "scene": "Preloader" } with no spawn point or url.
        get { return currentSceneParams == null ? (currentSceneParams = new Dictionary<string, object> { { "scene", SceneManager.GetActiveScene().name } })["scene"] as string : (string)currentSceneParams["scene"]; }
    }

    public float CurrentSceneStartTime
    {
        get { return GetFloat(currentSceneParams, "startTime"); }
        // Ignored when there are no current parameters yet. Once CurrentScene has been read, the
        // dictionary always exists.
        set
        {
            if (currentSceneParams != null)
            {
                currentSceneParams["startTime"] = value;
            }
        }
    }

    /// <summary>
    /// SceneObject that was last played (currently being played)
    /// </summary>
    public string CurrentSpawnPoint
    {
        get { return GetString(currentSceneParams, "spawnPoint"); }
    }

    /// <summary>
    /// Is the current scene one of the mini games that are hidden in the menu?
    /// </summary>
    public bool IsCurrentSceneAMiniGame
    {
        get { return GetBool(currentSceneParams, "isminigame"); }
    }

    /// <summary>
    /// Returns the custom object handed to the current scene, for example the GameParams that a
    /// mini-game returns to the scene it goes back to. Null if none was given.
    /// </summary>
    public object GetSceneParam()
    {
        if (currentSceneParams == null)
        {
            return null;
        }
        return currentSceneParams.ContainsKey("customParam") ? currentSceneParams["customParam"] : null;
    }

    /// <summary>
    /// Does nothing when no next load is queued or customParam is null. An existing value is
    /// overwritten with a warning, which happens when the pre-game scene had its own custom
    /// parameter and OnGameEnded then supplies the game result.
    /// </summary>
    private void SetNextSceneParam(object customParam)
    {
        if (nextSceneParams != null && customParam != null)
        {
            if (nextSceneParams.ContainsKey("customParam"))
            {
                Debug.LogWarning(string.Format("Custom scene param was allready set to :\n{0}\nChanged it to \n{1}", nextSceneParams["customParam"], customParam));
                nextSceneParams["customParam"] = customParam;
                return;
            }
            nextSceneParams.Add("customParam", customParam);
        }
    }

    /// <summary>
    /// Retargets a pending load only. The "isminigame" flag and any custom parameter stay as they
    /// were, and the url is rebuilt from the new scene name.
    /// </summary>
    public void ChangeNextScene(string scene, string spawnPoint)
    {
        if (nextSceneParams != null)
        {
            nextSceneParams["scene"] = scene;
            nextSceneParams["spawnPoint"] = spawnPoint;
            nextSceneParams["url"] = string.Format("assetbundles/{0}.unity3d", scene);
        }
    }

    /// <summary>
    /// Set parameters for the next level load
    /// </summary>
    private void SetNextScene(string scene, string spawnPoint, object customParam)
    {
        // Replaces any earlier pending parameters completely. A spawn point of exactly "game"
        // marks the target as a mini-game. For example, ("Forest", "game") gives isminigame true
        // and url "assetbundles/Forest.unity3d".
        nextSceneParams = new Dictionary<string, object>
        {
            {"scene", scene},
            {"spawnPoint", spawnPoint},
            {"isminigame", spawnPoint == "game"},
            {"url", string.Format("assetbundles/{0}.unity3d", scene)}
        };
        SetNextSceneParam(customParam);
    }

    /// <summary>
    /// Resets the LevelInfo cache so CurrentSceneInfo looks up the new scene.
    /// </summary>
    private void SetCurrentScene(string scene, string spawnPoint)
    {
        currentSceneInfo = null;
        currentSceneParams = new Dictionary<string, object>
        {
            {"scene", scene},
            {"spawnPoint", spawnPoint},
            {"isminigame", spawnPoint == "game"},
            {"url", string.Format("assetbundles/{0}.unity3d", scene)}
        };
    }

    /// <summary>
    /// Unlike SetNextScene, always marks the target as a mini-game and leaves the spawn point
    /// empty. With no spawn point, GetCurrentSpawnPoint finds nothing and the player is not
    /// repositioned.
    /// </summary>
    private void SetNextGame(string scene, object customParam)
    {
        nextSceneParams = new Dictionary<string, object>
        {
            {"scene", scene},
            {"spawnPoint", string.Empty},
            {"isminigame", true},
            {"url", string.Format("assetbundles/{0}.unity3d", scene)},
        };
        if (customParam != null)
        {
            nextSceneParams.Add("customParam", customParam);
        }
    }

    public GoogleAnalyticsV4 GoogleAnalytics
    {
        get { return gameData.GetComponent<GoogleAnalyticsV4>(); }
    }

    public string LastPlayedMiniGame { get; private set; }

    /// <summary>
    /// Whether the audio listener is paused
    /// </summary>
    private bool IsAudioPaused
    {
        get { return isAudioPaused; }
        set
        {
            // The guard makes repeated assignments harmless. Without it, a second pause would
            // capture the already-zeroed volume as the one to restore.
            if (isAudioPaused != value)
            {
                isAudioPaused = value;
                if (isAudioPaused)
                {
                    volumeUponPause = AudioListener.volume;
                }
                AudioListener.pause = isAudioPaused;
                // Volume is forced to 0 while paused and set back to the captured level
                // afterwards.
                AudioListener.volume = isAudioPaused ? 0 : volumeUponPause;
            }
        }
    }

    /// <summary>
    /// Whether there is an internet connection available
    /// </summary>
    public bool IsInternetAvailable { get; private set; }

    public static Story Story
    {
        get { return Instance.story; }
    }

    public MusicManager MusicMan
    {
        get { return GetComponent<MusicManager>(); }
    }

    public SoundEffectsManager SoundEffectsMan
    {
        get { return SoundEffectsManager.Instance; }
    }

    public PlayerGenerator PlayerCreator
    {
        get { return PlayerGenerator.Instance; }
    }

    /// <summary>
    /// Current player inticates what we want to say, it does not confirm that we have a valid reference. Use HasPlayer for that.
    /// </summary>
    public PlayerController PlayerController
    {
        // Fetches the component on each call, so callers that use it often may want to cache it
        // within a frame.
        get { return HasPlayer ? PlayerCreator.Character.GetComponent<PlayerController>() : null; }
    }

    public GameObject Player
    {
        get { return PlayerCreator != null ? PlayerCreator.Character : null; }
    }

    public bool HasPlayer
    {
        get { return PlayerCreator != null && PlayerCreator.Character != null; }
    }

    public BasePlayerCamera PlayerCamera { get; set; }

	private ProfilePicture _currentProfilePicture;

	/// <summary>
	/// Created lazily from the API URL and the loaded profile's id, so the first access needs a
	/// loaded profile.
	/// </summary>
	public ProfilePicture ProfilePicture
	{
		get
		{
            //Load the profile picture if it hasn't been loaded yet
		    if ( _currentProfilePicture == null )
		    {
                _currentProfilePicture = new ProfilePicture(PathInfo.ApiURL, MonoSingleton<ProfileMan>.Instance.Profile.Id);
            }

			return _currentProfilePicture;
		}
	}

    /// <summary>
    /// Disposes and forgets the picture, so the next access builds one for whichever profile is
    /// then loaded.
    /// </summary>
    public void UnloadProfilePicture()
    {
        if (_currentProfilePicture != null)
        {
            _currentProfilePicture.Dispose();
            _currentProfilePicture = null;
        }
    }

    /// <summary>
    /// Parses the grade-derived name into the Stories enum. The name must match an enum member
    /// exactly.
    /// </summary>
    public Stories CurrentStoryFlag { get { return (Stories)Enum.Parse(typeof(Stories), CurrentStoryName); } }
    /// <summary>
    /// Needs an act from 1 to 6. Any other act makes currentActName return null, and Enum.Parse
    /// throws on null.
    /// </summary>
    public Acts CurrentActFlag { get { return (Acts)Enum.Parse(typeof(Acts), currentActName); } }
    /// <summary>
    /// Maps Story.StoryGrade 1 to 5 onto fixed names, and any other grade onto the default name. It
    /// returns "None" before a profile exists, and LoadStory waits for a profile before using this.
    /// </summary>
    public string CurrentStoryName
    {
        get
        {
            if (!ProfileMan.HasProfile) return "None";

            switch (Story.StoryGrade)
            {
                case 1: return "Dierie";
                case 2: return "Boomenie";
                case 3: return "Questie";
                case 4: return "Vernie";
                case 5: return "Aquarie";
                default: return "Planetapie";
            }
        }
    }

    public string currentActName
    {
        get
        {
            switch(Story.CurrentAct)
            {
                case 1: return "Act1";
                case 2: return "Act2";
                case 3: return "Act3";
                case 4: return "Act4";
                case 5: return "Act5";
                case 6: return "Act6";
                default: return null;
            }
        }
    }

    public float LoadingProgress { get { return progress; } }

    /// <summary>
    /// Returns info for a level
    /// </summary>
    public LevelInfo GetLevelInfo(string level)
    {
        // Returns null when game data failed to load or the name is empty. Otherwise it returns
        // the first entry whose Name matches, ignoring case under the current culture.
        if (gameData != null && !string.IsNullOrEmpty(level))
        {
            foreach (LevelInfo info in gameData.levelData)
            {
                if (level.Equals(info.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return info;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Lazy query: each enumeration constructs new LevelInfo objects from gameData's entries, so
    /// callers do not get the stored instances. Returns null, not an empty sequence, when game data
    /// is missing.
    /// </summary>
    public IEnumerable<LevelInfo> GetLevelInfos()
    {
        return gameData != null
            // ReSharper disable RedundantTypeArgumentsOfMethod
            // Reason: Assembly-CSharp is also build in MonoDevelop, and mono doesnt know that Select<T, T2> can be inferred like that.
            ? gameData.levelData.Select<LevelInfo, LevelInfo>(inf => new LevelInfo(inf))
            // ReSharper restore RedundantTypeArgumentsOfMethod
            : null;
    }

    /// <summary>
    /// Return whether the pro license of unity is owned or not.
    /// </summary>
    [Obsolete]
    public static bool IsProVersion
    {
        get
        {
            return Application.HasProLicense();
        }
    }

    /// <summary>
    /// Instantiates the "GameData" resource and parents it under this persistent object so it lives
    /// as long as the controller. On failure it logs and leaves gameData null.
    /// </summary>
    private void LoadGameData()
    {
        UnityEngine.Object resource = Resources.Load("GameData");
        if (resource == null)
        {
            Debug.LogError("Failed to load game data");
            return;
        }
        var gameDataInstance = Instantiate(resource) as GameObject;
        if (gameDataInstance == null)
        {
            Debug.LogError("Failed to instantiate game data");
            return;
        }
        gameData = gameDataInstance.GetComponent<GlobalGameData>();
        gameData.transform.parent = transform;
    }

    /// <summary>
    /// Restores the global shader LOD ceiling and drops the intro listener added by Respawn.
    /// </summary>
    private void OnDestroy()
    {
        Shader.globalMaximumLOD = 1000;
        Messenger.RemoveListener(Messages.IntroFinished, OnIntroFinished);
    }

    public void SetUserQualitySetting(int userQualitySettingIndex, bool force)
    {
        QualitySettings.SetQualityLevel(userQualitySettingIndex, force);
    }

    private void OnApplicationQuit()
    {
        if (PathInfo.IsLive)
        {
            GoogleAnalyticsHelper.LogEvent("game", "exit");
        }
    }

    /// <summary>
    /// The order of these steps matters. The thread culture is set before localization picks its
    /// language from that same culture, the communication protocol is set on ProfileMan before the
    /// network check starts calling it, and game data is loaded before LoadStory, which reads
    /// gameData, is started.
    /// </summary>
    public override void Init()
    {
        var memoryGameObject = new GameObject("MemoryManager");
        memoryGameObject.AddComponent<MemoryManager>();
        IsInternetAvailable = true;
        // Routes every Unity log message into the in-game debug console.
        Application.logMessageReceived += DebugConsole.HandleLog;
        PathInfo.Init();
        Thread.CurrentThread.CurrentCulture = PathInfo.CurrentCulture;
        Thread.CurrentThread.CurrentUICulture = PathInfo.CurrentCulture;
        SetCommunicationProtocol();
        TextLocalization.Init();
        TextLocalization.SelectLanguage(PathInfo.CurrentCulture.ToString().ToLower());
        TimeLocks.InitialiseTimelocks();
        // Stops the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Starts the shader bundle download without waiting for it. Init continues at once.
        StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(@"assetbundles/shaders.assetbundle"));

        // Instantiates the UI prefab and activates it before its controller is registered with the
        // sound effects manager.
        var uiResource = Resources.Load("NewUI");
        var uiGameObject = Instantiate(uiResource) as GameObject;
        uiGameObject.name = "_GameUI";
        uiGameObject.SetActive(true);
        
        SoundEffectsManager.Instance.RegisterSoundEffect(UIController.Instance);


        LoadGameData();

        GoogleAnalyticsHelper.LogScreen("/SPEELet");
        GoogleAnalyticsHelper.LogEvent("game", "start");

	    // Picks the Bugsnag release stage. Live gives Production, local or in-editor gives
	    // Development, and everything else gives Staging.
	    if ( PathInfo.IsLive )
	    {
            Bugsnag.ReleaseStage = "Production";
        }
        else if (PathInfo.IsLocal)
        {
            Bugsnag.ReleaseStage = "Development";
        }
        else if ( Application.isEditor )
        {
            Bugsnag.ReleaseStage = "Development";
        }
        else
        {
            Bugsnag.ReleaseStage = "Staging";
        }
        Bugsnag.AppVersion = VersionInfo.Version.ToString();

        // Volumes and the error-report user are set once the profile arrives.
        Messenger.AddListener(Messages.ProfileLoaded, OnProfileLoaded);
        Messenger.MarkAsPermanent(Messages.NewAchievement);
        Messenger.MarkAsPermanent(Messages.SceneLoaded);
        Messenger.MarkAsPermanent(Messages.LoadScreenDone);
        Messenger.MarkAsPermanent(Messages.PreSceneLoad);
        Messenger.MarkAsPermanent(Messages.GameEnded);
        Messenger.MarkAsPermanent(Messages.BackPackChanged);
        Messenger.MarkAsPermanent(Messages.ShopChanged);
        Messenger.MarkAsPermanent(Messages.QuestCompleted);
        Messenger.MarkAsPermanent(Messages.QuestAssigned);
        Messenger.MarkAsPermanent(Messages.QuestUpdated);
        Messenger.MarkAsPermanent(Messages.ItemEquiped);
        Messenger.MarkAsPermanent(Messages.ItemUnequiped);
        Messenger.MarkAsPermanent(Messages.ItemPurchased);
        Messenger.MarkAsPermanent(Messages.ItemAcquired);
        Messenger.MarkAsPermanent(Messages.DialogEnded);
        Messenger.MarkAsPermanent(Messages.CutsceneEnded);
        Messenger.MarkAsPermanent(Messages.ItemCharged);
        Messenger.MarkAsPermanent(Messages.ItemUncharged);
        Messenger.MarkAsPermanent(Messages.ConnectionLost);
        Messenger.MarkAsPermanent(Messages.Reconnected);
        Messenger.MarkAsPermanent(Messages.PreGameReset);
        Messenger.MarkAsPermanent(Messages.GameplayAborted);
        Messenger.MarkAsPermanent(Messages.ForceUpdate);
        Messenger.MarkAsPermanent(Messages.LoggedInElsewhere);
        // GameEnded starts the return trip from a mini-game. ConnectionLost starts the
        // lost/reconnected listener swap.
        Messenger.AddListener<GameParams>(Messages.GameEnded, OnGameEnded);
        Messenger.AddListener<ProfileErrors>(Messages.ConnectionLost, OnConnectionLost);
        // Runs for the lifetime of the controller and polls the API connection.
        StartCoroutine(CheckNetworkConnection());
        Messenger.AddListener(Messages.ForceUpdate, ForceUpdate);
	    Messenger.AddListener(Messages.LoggedInElsewhere, OnLoggedInElsewhere);

        Debug.LogFormat("Game version: {0}", VersionInfo.Version);

        // Runs in the background. It waits for a profile before loading any story data.
        StartCoroutine(LoadStory());
        gameObject.AddComponent<MusicManager>();

// ReSharper disable ConditionIsAlwaysTrueOrFalse
// Reason: PathInfo.IsLive can be changed during debug
        if (!PathInfo.IsLive)
        {
            // The debug console commands below are registered only in non-live builds.
            DebugConsole.Log("version: " + VersionInfo.Version);

            // Only on the Mono runtime: invokes the runtime's internal static GetDisplayName
            // through reflection to log its version. If the type or method is absent, this is
            // skipped silently.
            Type monoRuntimeType = Type.GetType("Mono.Runtime");
            if (monoRuntimeType != null)
            {
                var displayNameMethodInfo = monoRuntimeType.GetMethod("GetDisplayName", 
                    BindingFlags.NonPublic | BindingFlags.Static);
                if (displayNameMethodInfo != null)
                    DebugConsole.Log("Mono runtime version: " + displayNameMethodInfo.Invoke(null, null));
            }

            DebugConsole.Log("api: " + PathInfo.ApiURL);
            DebugConsole.Log("Type \"LoadScene\" with a Scenename and a spawnpoint to load a level.");
            DebugConsole.RegisterCommand("LoadScene", LoadSceneDebug);
            DebugConsole.RegisterCommand("occlusion", OcclusionDebugToggle);
            DebugConsole.RegisterCommand("Teleport", Teleport);
            DebugConsole.RegisterCommand("Accio", Accio);
            DebugConsole.RegisterCommand("SetTime", SetTime);
            DebugConsole.RegisterCommand("ClearCache", ClearCache);
            DebugConsole.RegisterCommand("LowerTextureRes", LowerTextureRes);
            DebugConsole.RegisterCommand("HigherTextureRes", HigherTextureRes);
            DebugConsole.RegisterCommand("DeletePlayerPrefs", DeletePlayerPrefs);
            DebugConsole.RegisterCommand("Test", Test);
            DebugConsole.RegisterCommand("TestAchievement", TestAchievement);
            DebugConsole.RegisterCommand("LogError", LogError);
            DebugConsole.RegisterCommand("TestCutscene", TestCutscene);
            DebugConsole.RegisterCommand("SetFieldOfView", SetFieldOfView);
            DebugConsole.RegisterCommand("SetFarClipPlane", SetFarClipPlane);
            DebugConsole.RegisterCommand("SkipCutscene", SkipCutscene);
            DebugConsole.RegisterCommand("TestDrawing", TestDrawing);
            DebugConsole.RegisterCommand("TestDialog", TestDialog);
            DebugConsole.RegisterCommand("ChargeWateringcan", ChargeWateringcan);
            DebugConsole.RegisterCommand("Disable", Disable);
            DebugConsole.RegisterCommand("ResetDisabled", ResetDisabled);
            DebugConsole.RegisterCommand("PrintEvents", PrintEvents);
            DebugConsole.RegisterCommand("TestCheerAnimation", TestCheerAnimation);
            RegisterOcclusionCullingDebug();
        }
// ReSharper restore ConditionIsAlwaysTrueOrFalse
    }

    /// <summary>
    /// Gives ProfileMan a web-request based transport that points at the configured API URL.
    /// </summary>
    private void SetCommunicationProtocol()
    {
        APIComm uwapiComm = new UnityWebAPIComm(PathInfo.ApiURL);
        MonoSingleton<ProfileMan>.Instance.SetCommunicationProtocol(uwapiComm);
    }

    /// <summary>
    /// Fired when the same account signs in somewhere else. The player is sent out of the game with
    /// that reason key.
    /// </summary>
    public void OnLoggedInElsewhere()
    {
        UIController.LeaveGame("logged_in_elsewhere");
    }

    public void ForceUpdate()
    {
        string body = TextLocalization.Get("must_update");
        // Shows a modal panel with only an OK button. Confirming opens the update URL and quits.
        UIController.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams { Text = body, PanelType = QuestionPanelType.Ok }, OnUpdateConfirmed);
    }

    private static void OnUpdateConfirmed(IPanelController panel)
    {
        Application.OpenURL(PathInfo.UpdateUrl);
        Application.Quit();
    }

    /// <summary>
    /// Endless poll: it asks ProfileMan to check the API every 5 seconds. Stopping this object's
    /// coroutines is the only way to end it.
    /// </summary>
    private IEnumerator CheckNetworkConnection()
    {
        while (true)
        {
            ProfileMan.Instance.CheckAPIConnection();
            yield return new WaitForSeconds(5);
        }
    }

    /// <summary>
    /// Swaps listeners so that each outage is handled once. While offline, only Reconnected is
    /// listened for, and OnReconnected switches back. For example, two ConnectionLost messages in a
    /// row change the flag only once.
    /// </summary>
    private void OnConnectionLost(ProfileErrors error)
    {
        Messenger.RemoveListener<ProfileErrors>(Messages.ConnectionLost, OnConnectionLost);
        IsInternetAvailable = false;
        Messenger.AddListener(Messages.Reconnected, OnReconnected);
    }

    private void OnReconnected()
    {
        Messenger.RemoveListener(Messages.Reconnected, OnReconnected);
        IsInternetAvailable = true;
        Messenger.AddListener<ProfileErrors>(Messages.ConnectionLost, OnConnectionLost);
    }

    /// <summary>
    /// One-way teardown. It suspends the player and actors, stops any load in progress and clears
    /// the loading flag so a new load is not refused, then waits for connectivity before resetting
    /// the story.
    /// </summary>
    public void AbortGameplay()
    {
        if (!gameplayAborted)
        {
            gameplayAborted = true;
            Messenger.Broadcast(Messages.GameplayAborted);
            SuspendPlayer();
            Story.ActorMan.SuspendActors();
            // DoLoadScene and PostLevelLoad are started from an IEnumerator, so they are stopped
            // through the handles kept when they were started.
            if (loadSceneRoutine != null) StopCoroutine(loadSceneRoutine);
            if (postLevelLoadRoutine != null) StopCoroutine(postLevelLoadRoutine);
            IsLoadingAScene = false;
            StartCoroutine(RestartWhenTheConnectionIsBackUp());
        }
    }

    /// <summary>
    /// Checks once per frame. When the connection is already up, the reset happens on the next
    /// frame.
    /// </summary>
    private IEnumerator RestartWhenTheConnectionIsBackUp()
    {
        while (!IsInternetAvailable)
        {
            yield return null;
        }
        ResetStory();
    }

    /// <summary>
    /// Logs out and clears the profile-bound state, then tells listeners a reset is coming before
    /// the story object is replaced.
    /// </summary>
    public void ResetStory()
    {
        UnloadProfilePicture();
        MonoSingleton<ProfileMan>.Instance.Logout();
        MonoSingleton<TimelockManager>.Instance.GameReset();
        Messenger.Broadcast(Messages.PreGameReset);
        Messenger.Broadcast(Messages.PreSceneLoad, "Preloader");
        gameplayAborted = false;
        if (story != null) story.Unload();
        story = new Story();

        //We set the intro level back to preloader
        //Only if we are currently not in the intro level OR we are in the intro level and Initia (level with televisions) is loaded
        if (SceneManager.GetActiveScene().name != "Intro" || SceneManager.GetSceneByName("Initia").isLoaded)
        {
            SceneManager.LoadScene("Preloader");
            StartCoroutine(LoadStory());
        }
    }

    /// <summary>
    /// Replaces the story, waits for a profile so CurrentStoryName reflects the real grade, loads
    /// that story's data, and waits until gameData reports it loaded. It then hands the data to
    /// Story and releases it from gameData.
    /// </summary>
    private IEnumerator LoadStory()
    {
        story = new Story();
        while (!ProfileMan.HasProfile) yield return null;
        gameData.LoadStoryData(CurrentStoryName);
        while (!gameData.IsLoaded) yield return null;
        StoryData storyData = gameData.GetStoryData();
        Story.Load(storyData, gameData.sharedAudioClips, gameData.generalDialogs);
        gameData.UnloadStoryData();
    }

    /// <summary>
    /// Console command. args[1] is the object name. Names are compared in lowercase, trimmed and
    /// with "(Clone)" removed, so "Tree(Clone)" matches "tree". The first exact match wins. If none
    /// is found, partial matches are listed, but only from objects visited before any exact match.
    /// </summary>
    public object Teleport(string[] args)
    {
        if (args.Length != 2)
        {
            return "Please provide an object name";
        }
        var objectName = args[1].ToLower().Trim();
        var list = new System.Text.StringBuilder();
        foreach (Transform t in FindObjectsOfType<Transform>())
        {
            var actualName = t.name.Replace("(Clone)", string.Empty).ToLower().Trim();
            if (actualName == objectName)
            {
                Player.transform.position = t.position;
                return "Done.";
            }
            if (actualName.Contains(objectName))
            {
                list.AppendLine(" " + actualName + ",");
            }
        }
        return "Object not found... try\n" + list;
    }

    /// <summary>
    /// The reverse of Teleport: moves the first exact-name match to the player's position. Names
    /// are matched the same way.
    /// </summary>
    private object Accio(string[] args)
    {
        if (args.Length != 2) return "Geef een object op aub!";

        var objectName = args[1].ToLower().Trim();

        var list = new System.Text.StringBuilder();
        foreach (Transform t in FindObjectsOfType<Transform>())
        {
            var actualName = t.name.Replace("(Clone)", string.Empty).ToLower().Trim();
            if (actualName == objectName)
            {
                t.position = Player.transform.position;
                return "Accio " + objectName + " !";
            }
            if (actualName.Contains(objectName))
            {
                list.AppendLine(" " + actualName + ",");
            }
        }
        return "Spell failed... try\n" + list;
    }

    private object SetTime(string[] args)
    {
        if (args.Length != 2) return "Geef een snelheid op aub!";

        var input = args[1].ToLower();
        // Parsed with the invariant culture, so "1.5" is accepted whatever the device locale is.
        // Text that is not a number throws a FormatException from float.Parse.
        float speed = float.Parse(input, CultureInfo.InvariantCulture);

        // Accepts time scales from 0.1 to 20. For example, 0 is refused, so gameplay cannot be
        // frozen from here.
        if (speed > 20.0f || speed < 0.1f) return "Waarde moet liggen tussen 0.1 en 20";

        Time.timeScale = speed;
        return string.Format("timeScale set to {0}", speed);
    }

#pragma warning disable 0219, 0414

    private object ClearCache(string[] args)
    {
		Caching.ClearCache ();
		return "cache is cleaned";
    }

#pragma warning restore 0219, 0414

    public object LoadSceneDebug(string[] args)
    {
        if (args.Length != 3) return "Geef de scenenaam op & spawnpoint aub!";
        DebugConsole.Log(string.Format("Loading {0}, spawning to {1}...", args[1], args[2]));
        LoadScene(args[1], args[2]);
        return null;
    }

    /// <summary>
    /// Each step raises the mip level used for all textures. Level 1 is half resolution, level 2 is
    /// quarter resolution, and so on.
    /// </summary>
    public object LowerTextureRes(string[] args)
    {
        QualitySettings.masterTextureLimit++;
        return string.Format("Texture mipmap index = {0}", QualitySettings.masterTextureLimit);
    }

    public object HigherTextureRes(string[] args)
    {
        QualitySettings.masterTextureLimit--;
        return string.Format("Texture mipmap index = {0}", QualitySettings.masterTextureLimit);
    }

    public object DeletePlayerPrefs(string[] args)
    {
        PlayerPrefs.DeleteAll();
        return null;
    }

    /// <summary>
    /// Registers the active scene as the current one, using the starter's spawn point or an empty
    /// one when no starter is given.
    /// </summary>
    public void Touch(GameStarter starter)
    {
        SetCurrentScene(SceneManager.GetActiveScene().name, starter != null ? starter.spawnPoint : string.Empty);
    }

    /// <summary>
    /// Returns only the first address DNS resolves for the host. It throws when resolution fails.
    /// </summary>
    private static string GetIP(string host)
    {
        return Dns.GetHostAddresses(host)[0].ToString();
    }

    private void Update()
    {
        // Debug input only outside live and public-test builds. Y has priority, then a sixth touch
        // that has just begun, then F, because the checks form an else-if chain.
        if (!PathInfo.IsLive && !PathInfo.IsPublicTest)
        {
            if (Input.GetKeyDown(KeyCode.Y))
            {
                DebugConsole.IsOpen = !DebugConsole.IsOpen;
            }
            else if (Input.touchCount == 6)
            {
                // Requires a sixth finger landing this frame, so holding six fingers toggles the
                // console only once.
                if (Input.GetTouch(5).phase == TouchPhase.Began)
                {
                    DebugConsole.IsOpen = !DebugConsole.IsOpen;
                }
            }
            else if (Input.GetKeyDown(KeyCode.F))
            {
                var debugFPS = gameObject.GetComponent<HUDFPS>();
                if (debugFPS == null)
                {
                    gameObject.AddComponent<HUDFPS>();
                }
                else
                {
                    debugFPS.enabled = !debugFPS.enabled;
                }
            }
        }

    }

    /// <summary>
    /// Loads Initia additively, so the scene currently loaded stays open alongside it, and without
    /// the load panel. The yield lets the caller wait for the full load.
    /// </summary>
    public IEnumerator LoadInitia()
    {
        SetNextScene("Initia", "InitiaCenterSpawn", null);
        // The handle is stored before yielding so AbortGameplay can stop this load too.
        yield return loadSceneRoutine = StartCoroutine(DoLoadScene(false, true));
    }

    public void LoadScene(string scene, string spawnPoint)
    {
        LoadScene(scene, spawnPoint, true);
    }

    public void LoadScene(string scene, string spawnPoint, bool showLoadPanel)
    {
        LoadScene(scene, spawnPoint, showLoadPanel, null);
    }

    /// <summary>
    /// Refuses three kinds of request: any request while a load is running, a reload of the current
    /// scene unless forceSceneload is set, and a repeat of the scene already queued as next. After
    /// a mini-game starts, the return scene is queued, so loading it directly is refused.
    /// </summary>
    public void LoadScene(string scene, string spawnPoint, bool showLoadPanel, object customParam, bool forceSceneload = false)
    {
        if (IsLoadingAScene)
        {
            if (Application.isEditor)
            {
                Debug.LogErrorFormat("A scene load for {0} was requested in {1} while there was already one in progress for {2}", scene, CurrentScene, NextScene);
            }
            return;
        }
        if (forceSceneload == false && CurrentScene == scene)
        {
            Debug.LogWarning("Request for a scene load that was already loaded: " + scene);
            return;
        }
        if (NextScene == scene)
        {
            Debug.LogWarning("Request for a scene load that was already requested: " + scene);
            return;
        }
        SetNextScene(scene, spawnPoint, customParam);
        loadSceneRoutine = StartCoroutine(DoLoadScene(showLoadPanel, false));
    }

    /// <summary>
    /// Runs a whole scene transition. It suspends the player, fades sounds out, downloads the
    /// bundle, waits for the load screen to be fully shown, shifts the scene parameters along,
    /// loads the scene, unloads the bundles and finishes with PostLevelLoad. IsLoadingAScene stays
    /// true for the whole time.
    /// </summary>
    private IEnumerator DoLoadScene(bool showLoadPanel, bool additive)
    {
        if (IsLoadingAScene)
        {
            Debug.LogError("Double scene load!");
            yield break;
        }

        SuspendPlayer();
        IsLoadingAScene = true;
        float startLoadTime = Time.time;
        progress = 0;
        SoundEffectsMan.FadeSoundsOut();
        // Captured before the parameter shift clears nextSceneParams, because NextScene reads
        // empty after that.
        string nextScene = NextScene;
        Messenger.Broadcast(Messages.PreSceneLoad, nextScene);
        progress = 0.1f;
        // Forced use-icons belong to the scene being left. They are switched off here and switched
        // on again in PostLevelLoad if the new scene needs them.
        if (GetLevelInfo(CurrentScene) != null && GetLevelInfo(CurrentScene).forceEnableUseIcons)
        {
            BackpackItemTarget.DisableForcedUseIcons();
        }
        if (showLoadPanel)
        {
            UIController.Instance.FadeInLoadScreen(loadScreenFadeInTime);
        }
        var url = NextUrl;
        yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
        var bundle = AssetBundleManager.Instance.GetAssetBundle(url);
        progress = 0.6f;
        // A failed download undoes the setup (load screen, sounds, player) and leaves all scene
        // parameters untouched, so the current scene carries on as before.
        if (bundle == null)
        {
            Debug.LogError("Failed to load " + nextScene);
            if (showLoadPanel)
            {
                UIController.Instance.FadeOutLoadScreen(loadScreenFadeOutTime);
            }
            SoundEffectsMan.FadeSoundsIn();
            ResumePlayer();
            progress = 1;
            IsLoadingAScene = false;
            yield break;
        }
        // Waits until Unity can load the scene from the downloaded bundle.
        while (!Application.CanStreamedLevelBeLoaded(nextScene))
        {
            yield return null;
        }

        progress = 0.7f;
        if (showLoadPanel)
        {
            // Waits out whatever part of the fade-in time is left. For example, a download that
            // took 0.5 s leaves 1.7 - 0.5 = 1.2 s to wait, and a download longer than 1.7 s gives
            // Max(negative, 0) = 0.
            yield return new WaitForSeconds(Mathf.Max(loadScreenFadeInTime - (Time.time - startLoadTime), 0));
        }
        progress = 0.8f;
		Messenger.Broadcast (Messages.LoadScreenFullyVisible);
        // The shift happens only after the bundle is ready. From here on, CurrentScene names the
        // scene being loaded and the old current scene becomes the previous one.
        previousSceneParams = currentSceneParams;
        currentSceneParams = nextSceneParams;
        currentSceneInfo = null;
        nextSceneParams = null;
        yield return SceneManager.LoadSceneAsync(nextScene, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
		//there is a bug in unity that causes the load of the scene not to be complete when the yield return returns so we wait for frame before we can request all assets of the scene
        yield return null;
        progress = 0.9f;
        // Passes false for the new scene's bundle, except for mini-games, whose bundle is not
        // unloaded here. The previous scene's bundle is unloaded with true. For the first load,
        // PreviousUrl is empty.
        if (!IsCurrentSceneAMiniGame)
        {
            AssetBundleManager.Instance.Unload(url, false);
        }
        AssetBundleManager.Instance.Unload(PreviousUrl, true);
        // Stored so AbortGameplay can stop it. IsLoadingAScene clears only after PostLevelLoad has
        // run to the end.
        yield return postLevelLoadRoutine = StartCoroutine(PostLevelLoad());
        progress = 0.95f;
        progress = 1;
        IsLoadingAScene = false;
    }

    /// <summary>
    /// Runs once the profile arrives, so GetVolume can read the username-prefixed keys.
    /// </summary>
    private void OnProfileLoaded()
    {
        Bugsnag.SetUser(MonoSingleton<ProfileMan>.Instance.Profile.Id, MonoSingleton<ProfileMan>.Instance.Profile.Username, MonoSingleton<ProfileMan>.Instance.Profile.Grade);
        LoadVolumes();
    }

    /// <summary>
    /// Starts the game and loads the correct scene and spawn point after the game
    /// </summary>
    /// <param name="game">The scene name of the game</param>
    /// <param name="spawnPointAtEndOfGame">Spawn point after the game ends</param>
    /// <param name="sceneAtEndOfGame">Scene to load after the game ends, if no scene is given use previous scene</param>
    /// <param name="displayLoadScreen"></param>
    public void StartGame(string game, string spawnPointAtEndOfGame, string sceneAtEndOfGame, bool displayLoadScreen)
    {
        StartCoroutine(DoStartGame(game, spawnPointAtEndOfGame, sceneAtEndOfGame, displayLoadScreen, null));
    }

    /// <summary>
    /// Starts the game with and loads the correct scene and spawn point after the game
    /// </summary>
    /// <param name="game">The scene name of the game</param>
    /// <param name="spawnPointAtEndOfGame">Spawn point after the game ends</param>
    /// <param name="sceneAtEndOfGame">Scene to load after the game ends, if no scene is given use previous scene</param>
    /// <param name="displayLoadScreen"></param>
    /// <param name="customParam"></param>
    public void StartGame(string game, string spawnPointAtEndOfGame, string sceneAtEndOfGame, bool displayLoadScreen, GameParams customParam)
    {
        // Stamps the game name onto the parameters. customParam must not be null here.
        customParam.GameName = game;
        StartCoroutine(DoStartGame(game, spawnPointAtEndOfGame, sceneAtEndOfGame, displayLoadScreen, customParam));
    }

    /// <summary>
    /// Starts a mini-game and queues the return trip. The pre-game custom parameter is read first,
    /// because the load replaces the current parameters. After the game scene has loaded, the scene
    /// to return to is queued: the given scene and spawn point, or the previous ones when they are
    /// empty.
    /// </summary>
    private IEnumerator DoStartGame(string game, string spawnPointAtEndOfGame, string sceneAtEndOfGame, bool displayLoadScreen, GameParams customParam)
    {
        if (IsLoadingAScene)
        {
            Debug.LogErrorFormat("A scene load for {0} was requested in {1} while there was already one in progress for {2}", game, CurrentScene, NextScene);
            yield break;
        }
        // Quietly ignores a repeat request for a game that is already queued.
        if (NextScene == game)
        {
            yield break;
        }

        object currentCustomParam = GetSceneParam();
        SetNextGame(game, customParam);
        MusicMan.StopMusic();

        yield return loadSceneRoutine = StartCoroutine(DoLoadScene(displayLoadScreen, false));
        // This queued return load is what OnGameEnded later starts with DoLoadScene.
        SetNextScene(string.IsNullOrEmpty(sceneAtEndOfGame) ? PreviousScene : sceneAtEndOfGame,
            string.IsNullOrEmpty(spawnPointAtEndOfGame) ? PreviousSpawnPoint : spawnPointAtEndOfGame,
            currentCustomParam);
    }

    /// <summary>
    /// Returns from a mini-game to the scene DoStartGame queued. It reports the score if asked to,
    /// attaches the result so the return scene can read it through GetSceneParam, and records which
    /// game was played.
    /// </summary>
    private void OnGameEnded(GameParams parameters)
    {
        if (parameters != null && parameters.ReportToAPI)
        {
            Actions.PlayedGameAction(CurrentScene, parameters.Score);
        }

        SetNextSceneParam(parameters);
        LastPlayedMiniGame = CurrentScene;

        // This runs before cameFromMinigame is set. The flag is still in place in time, because
        // DoLoadScene reaches PostLevelLoad only after several yields.
        loadSceneRoutine = StartCoroutine(DoLoadScene(true, false));
        cameFromMinigame = true;

        if ( ProfileMan.HasProfile )
        {
            ProfileMan.Instance.Profile.UpdateCoins();
        }
    }

    /// <summary>
    /// Finishes a scene load. It records timing, waits for the story state and quests, creates and
    /// places the player, and waits for every registered loadable before it starts preloads and
    /// fades the load screen out. The load screen is faded out even when the load did not show it.
    /// </summary>
    private IEnumerator PostLevelLoad()
    {
        Bugsnag.Context = CurrentScene;
        float loadTime = Time.time;
        // Reports how long the previous scene was played, but not when entering a mini-game or
        // when no start time was recorded. For example, a previous start at 100 s and a load at
        // 160 s report 60 s.
        if (PreviousSceneStartTime > 0 && !IsCurrentSceneAMiniGame)
        {
            float duration = loadTime - PreviousSceneStartTime;
            Actions.ReportEnteredRoomAction(CurrentScene, PreviousScene, duration);
        }

        CurrentSceneStartTime = loadTime;

        if (GetLevelInfo(CurrentScene) != null && GetLevelInfo(CurrentScene).forceEnableUseIcons)
        {
            BackpackItemTarget.EnableForcedUseIcons();
        }
        if (cameFromMinigame)
        {
            cameFromMinigame = false;
            AudioListener.volume = 1;
        }

        // Player creation and SceneLoaded listeners need the story state and quests, so both must
        // be loaded first.
        while (!Story.IsStoryStateLoaded || !Story.QuestMan.IsLoaded)
        {
            yield return null;
        }

		if ( CreatePlayerForCurrentScene )
		{
			yield return StartCoroutine(PlayerCreator.CreatePlayer());
		}

        CurrentPlatformMan = FindObjectOfType<PlatformManager>();

		// Broadcast before Respawn and before the loadables wait, so listeners can register
		// themselves as loadables in response.
		Messenger.Broadcast(Messages.SceneLoaded, CurrentScene);

		Respawn();
        while (!AreAllLoadablesLoaded()) yield return null;
        // Bundles listed as preloads for this scene are only requested here. Nothing waits for
        // them.
        var info = CurrentSceneInfo;
        if (info != null)
        {
            foreach (var bundleName in info.preloads)
            {
                AssetBundleManager.Instance.PreloadAssetBundle(bundleName);
            }
        }
		SoundEffectsMan.FadeSoundsIn();

        UIController.Instance.FadeOutLoadScreen(loadScreenFadeOutTime);
        GoogleAnalyticsHelper.LogScreen(CurrentScene);
        Resources.UnloadUnusedAssets();
        Messenger.Broadcast(Messages.LoadScreenDone, CurrentScene);
    }

    /// <summary>
    /// Only for scenes that spawn a player. It moves and rotates the player to the current spawn
    /// point, if one is named and found, and then notifies that object. Without a spawn point, the
    /// player stays where it is.
    /// </summary>
    public void Respawn()
    {
		if ( CreatePlayerForCurrentScene )
	    {
	        Messenger.AddListener(Messages.IntroFinished, OnIntroFinished);
            Transform spawnPoint = GetCurrentSpawnPoint();
	        if (spawnPoint != null)
	        {
	            Player.transform.position = spawnPoint.position;
                //Otherwise the player will spawn with the rotation of the previous level until the next frame in which we update the rotation
	            Player.transform.rotation = spawnPoint.rotation;
	            // Optional message: spawn points without a PlayerArrived handler are fine.
	            spawnPoint.gameObject.SendMessage("PlayerArrived", SendMessageOptions.DontRequireReceiver);
	        }
	    }
    }

    public void RegisterLoadable(ISceneLoadable obj)
    {
        if (!loadableObjects.Contains(obj))
        {
            loadableObjects.Add(obj);
        }
    }

    public void UnregisterLoadable(ISceneLoadable obj)
    {
        if (loadableObjects.Contains(obj))
        { 
            loadableObjects.Remove(obj);
        }
    }

    /// <summary>
    /// The UI controller is checked first, then every registered object. Only when all are loaded
    /// are the one-shot entries dropped. For example, objects A (kept) and B
    /// (UnregisterWhenFinished), both loaded, leave only A registered.
    /// </summary>
    public bool AreAllLoadablesLoaded()
    {
        if (!UIController.Instance.IsLoadableLoaded) return false;
        foreach (ISceneLoadable obj in loadableObjects)
        {
            if (!obj.IsLoadableLoaded) return false;
        }
        loadableObjects = loadableObjects.Where(obj => !obj.UnregisterWhenFinished).ToList();
        return true;
    }

    private Transform GetCurrentSpawnPoint()
    {
        Transform spawnPoint = null;
        var objectName = CurrentSpawnPoint;
        if (!string.IsNullOrEmpty(objectName))
        {
            // GameObject.Find matches only active objects by name, so a disabled spawn point is
            // logged as missing.
            GameObject spawnPointObject = GameObject.Find(objectName);
            if (spawnPointObject == null)
            {
                Debug.LogError("Couldn't find spawn point: " + objectName);
            }
            else
            {
                spawnPoint = spawnPointObject.transform;
            }
        }
        return spawnPoint;
    }

    public void SuspendPlayer()
    {
        if (HasPlayer)
            this.PlayerController.Suspend(0.0f, false, null);
    }

    /// <summary>
    /// Resumes player if there is one.
    /// </summary>
    public void ResumePlayer()
    {
        if (HasPlayer)
        {
            this.PlayerController.Resume();
        }
    }

    /// <summary>
    /// Applies the controller's own pause state again when focus changes, so the listener does not
    /// resume while the game is paused.
    /// </summary>
    private void OnApplicationFocus(bool focusStatus)
    {
        AudioListener.pause = IsAudioPaused;
    }

    /// <summary>
    /// Stops the game and sends out the appropriate events to put the game in pause state.
    /// </summary>
    /// <param name="pauseSound">Should it pause sounds as well while Game is paused.</param>
    public void PauseGame(bool pauseSound)
    {
        // Only the outermost call acts. For example, two PauseGame calls need two ResumeGame calls
        // before the game runs again.
        pauseCounter++;
        if (pauseCounter > 1) return;

        // Remembers whether the listener was already paused, so resuming does not unpause audio
        // that was paused for some other reason.
        isListenerSuspendedUponPause = AudioListener.pause;
        IsAudioPaused = pauseSound;
        UIController.Instance.HideHUD();
        SuspendPlayer();
        Story.ActorMan.SuspendActors();
    }

    /// <summary>
    /// Resumes the game and sends out the appropriate events to put the game in resume state.
    /// </summary>
    public void ResumeGame()
    {
        // Extra resumes are clamped to 0 with a warning, so a later PauseGame still works
        // normally.
        pauseCounter--;
        if (pauseCounter < 0)
        {
            Debug.LogWarning("Game was resumed too much!");
            pauseCounter = 0;
        }
        if (pauseCounter != 0) return;

        UIController.Instance.ShowHUD();
        ResumePlayer();
        Story.ActorMan.ResumeActors();
        // Puts audio back to the state it was in before the outermost pause.
        IsAudioPaused = isListenerSuspendedUponPause;
    }

    /// <summary>
    /// Lowers a point in proportion to the square of its depth distance from the camera horizon,
    /// beyond a flat spread. Example: Horizon 50, Spread 10, Attenuation 5 and p.z 80 give
    /// |50-80|-10 = 20, and y drops by 400 * 0.005 = 2.
    /// </summary>
    public Vector3 Bend(Vector3 p)
    {
        var cam = PlayerCamera;
        if (!CurrentSceneIsRollingWorld || cam == null) return p;
        var amplified = Mathf.Max(0f, Mathf.Abs(cam.Horizon - p.z) - cam.Spread);
        p.y -= amplified * amplified * (cam.Attenuation * 0.001f);
        return p;
    }

    /// <summary>
    /// False when the active platform settings switch bending off. Otherwise the scene's LevelInfo
    /// decides.
    /// </summary>
    public bool CurrentSceneIsRollingWorld
    {
        get
        {
            var current = CurrentSceneInfo;
            if (CurrentPlatformMan != null)
            {
                var platformSetting = CurrentPlatformMan.GetCurrentPlatformSettings();
                if (platformSetting != null && platformSetting.bendingDisabled)
                {
                    return false;
                }
            }
            return current != null && current.UsesRollingWorld;
        }
    }

    /// <summary>
    /// Setting the volume stores it and tells the music manager. The effects volume does the same
    /// with the sound effects manager, while the voices volume only stores the value.
    /// </summary>
    public float MusicVolume
    {
        get { return playerVolumes[MusicVolumeKey]; }
        set
        {
            SetVolume(MusicVolumeKey, value);
            MusicMan.OnMusicVolumeChanged();
        }
    }

    public float EffectsVolume
    {
        get { return playerVolumes[EffectsVolumeKey]; }
        set
        {
            SetVolume(EffectsVolumeKey, value);
            SoundEffectsMan.OnEffectsVolumeChanged();
        }
    }

    public float VoicesVolume
    {
        get { return playerVolumes[VoicesVolumeKey]; }
        set
        {
            SetVolume(VoicesVolumeKey, value);
        }
    }

    /// <summary>
    /// Load volumes when there is already a profile signed in, else the HasKey check only gets stored data.
    /// </summary>
    private void LoadVolumes()
    {
        // Reads each volume from the profile-prefixed PlayerPrefs key, falling back to the
        // defaults.
        playerVolumes[MusicVolumeKey] = GetVolume(MusicVolumeKey);
        playerVolumes[EffectsVolumeKey] = GetVolume(EffectsVolumeKey);
        playerVolumes[VoicesVolumeKey] = GetVolume(VoicesVolumeKey);
    }

    private static float GetVolume(string key)
    {
        // only save volumes base on Username if we have a profile.
        if (ProfileMan.HasProfile)
        {
            // The key is the username followed by the volume key. For example, username "u1" gives
            // "u1musicvolume".
            string prefsKey = string.Format("{0}{1}", MonoSingleton<ProfileMan>.Instance.Profile.Username, key);
            if (PlayerPrefs.HasKey(prefsKey))
                return PlayerPrefs.GetFloat(prefsKey);
        }
        return defaultVolumes[key];
    }

    /// <summary>
    /// Updates the live value, then saves it under the username-prefixed key, or under the bare key
    /// when no profile exists. Each call writes to disk through PlayerPrefs.Save.
    /// </summary>
    private static void SetVolume(string key, float value)
	{
        playerVolumes[key] = value;

        // only save volumes base on Username if we have a profile.
        if (ProfileMan.HasProfile)
        {
            key = string.Format("{0}{1}", MonoSingleton<ProfileMan>.Instance.Profile.Username, key);
        }
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stored as an int, with 1 for true and 0 for false. A missing key reads as false.
    /// </summary>
    public bool IsQuerty
    {
        get
        {
            var key = "isQuerty";
            return PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) > 0;
        }
        set
        {
            var key = "isQuerty";
            PlayerPrefs.SetInt(key, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    #region debug console

    private static void RegisterOcclusionCullingDebug()
    {
        if (!PathInfo.IsLive)
        {
            DebugConsole.Log("Type \"occlusion\" to toggle Occlusion Culling");
        }
    }

    /// <summary>
    /// Console command that starts the catch-dreams game and returns to the current scene at the
    /// spawn point "test".
    /// </summary>
    private static object Test(params string[] args)
    {
        Instance.StartGame(GlobalNames.GameCatchDreams, "test", Instance.CurrentScene, true);
        return "ok";
    }

    private static object OcclusionDebugToggle(params string[] args)
    {
        Camera.main.useOcclusionCulling = !Camera.main.useOcclusionCulling;
        return string.Format("Occlusion Culling is {0}", Camera.main.useOcclusionCulling ? "ON" : "OFF");
    }

    private static object OverrideOvenMittsTimeLock(params string[] args)
    {
        DialogConditionParser.OverrideOvenMittsInStock = true;
        return "OvenMitts timelock disabled";
    }

    private static object OverrideTimelocks(params string[] args)
    {
        MonoSingleton<TimelockManager>.Instance.OverrideTimelocks = true;
        DialogConditionParser.OverrideOvenMittsInStock = true;
        return "Timelocks are disabled";
    }

    private static object TestAchievement(params string[] args)
    {
        Messenger.Broadcast(Messages.NewAchievement, "explorer");
        return "ok";
    }

    private static object LogError(params string[] args)
    {
        Debug.LogError(args[1]);
        return "Logged an error";
    }

    /// <summary>
    /// Item count defaults to 1. A third argument that is not a number is ignored rather than
    /// refused.
    /// </summary>
    private static object GiveItem(params string[] args)
    {
        if (args.Length < 2)
        {
            return "No item requested";
        }
        var itemCount = 1;
        int count;
        if (args.Length > 2 && int.TryParse(args[2], out count))
        {
            itemCount = count;
        }
        Instance.StartCoroutine(GiveItem(args[1], itemCount));
        return string.Empty;
    }

    /// <summary>
    /// Looks up the actor by name, then creates count duplicates, each initialised for the current
    /// scene and added to the backpack. All of them go into a single save request, which is sent
    /// once.
    /// </summary>
    private static IEnumerator GiveItem(string name, int count)
    {
        Actor actor = Story.ActorMan.FindActorByName(name);
        if (actor == null)
        {
            DebugConsole.Log(name + " could not be found!");
            yield break;
        }
		StateSaveRequest request = new StateSaveRequest();
        for (var i = 0; i < count; i++)
        {
            Actor duplicate = Story.ActorMan.CreateDuplicate(actor.Id, string.Empty, string.Empty, string.Empty);
            duplicate.Init(MonoSingleton<GameController>.Instance.CurrentScene);
            duplicate.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
        }
        request.Execute(r => { DebugConsole.Log("Give command succesfull? " + r.SavedSuccesfull); });
    }

	private static object TestCutscene(params string[] args)
	{
		if ( args.Length > 1 )
		{
			var parameters = new CutscenePanelParams { AssetBundleName = args[1].ToLower() };
			MonoSingleton<UIController>.Instance.OpenPanel("CutscenePanel", parameters);
			return "ok";
		}
		return "type the full name of the cutscene you want to see.";
	}

    private static object SetFieldOfView(params string[] args)
    {
        FindObjectOfType<PlatformManager>().SetFieldOfView(int.Parse(args[1]));
        return "Field of view Done!";
    }

    private static object SetFarClipPlane(params string[] args)
    {
        FindObjectOfType<PlatformManager>().SetFarClipPlane(int.Parse(args[1]));
        return "Far Clip Plane Done!";
    }

    private static object SkipCutscene(params string[] args)
    {
        if (!MonoSingleton<UIController>.Instance.IsPanelActive("CutscenePanel"))
        {
            return "cutscene not active";
        }
        MonoSingleton<UIController>.Instance.GetActivePanel("CutscenePanel").SendMessage("OnExitClicked");
        return "skipped!";

    }

    private static object TestDrawing(params string[] args)
    {
        Instance.StartGame(GlobalNames.GameDrawName, string.Empty, Instance.CurrentScene, true, new DrawGameParams
        {
            ImageId = "opsporingsbericht",
            WorkIndex = -1,
            ActorId = "SearchMessage"
        });
        return "ok";
    }

    private static object TestDialog(params string[] args)
    {
        Instance.story.StartDialog(args[1]);
        return "ok";
    }

    /// <summary>
    /// Sets the watering can's "charges" state and saves it. Text that is not a number keeps the
    /// current charge count, and the result must be from 0 to 100.
    /// </summary>
    private static object ChargeWateringcan(string[] args)
    {
        if (args.Length != 2)
        {
            return "Please give an amount of charges.";
        }
        Actor watCan = Story.BackPack.GetFirstActorByObjectId(ActorId.WateringCan);
        if (watCan == null)
        {
            return "Wateringcan not found";
        }
        var charges = (int)watCan.State.GetNumber("charges");
        int newCharges;
        if (int.TryParse(args[1], out newCharges))
        {
            charges = newCharges;
        }
        if (charges < 0 || charges > 100)
        {
            return "Amount of charges should be between 0 and 100";
        }
        watCan.State.SetNumber("charges", charges);
        StateSaveRequest.SaveState(watCan.State);
        return "charges set!";
    }

    /// <summary>
    /// The disabled objects
    /// </summary>
    private List<GameObject> debugDisabledObjects = new List<GameObject>();

    /// <summary>
    /// Joins all arguments after the command with spaces. For example, "Big" and "Rock" become "
    /// Big Rock" and then "big rock". Disabled objects are remembered so ResetDisabled can turn
    /// them back on.
    /// </summary>
    private object Disable(string[] args)
    {
        if (args.Length < 2)
        {
            return "Please provide an object name";
        }
        var objectName = string.Empty;
        for (var i = 1; i < args.Length; i++)
        {
            objectName = string.Format("{0} {1}", objectName, args[i]);
        }
        var actualObjectName = objectName.ToLower().Trim();
        var list = new System.Text.StringBuilder();
        foreach (Transform t in FindObjectsOfType<Transform>())
        {
            var actualName = t.name.Replace("(Clone)", string.Empty).ToLower().Trim();
            if (actualName == actualObjectName)
            {
                debugDisabledObjects.Add(t.gameObject);
                t.gameObject.SetActive(false);
                return "Done.";
            }
            if (actualName.Contains(actualObjectName))
            {
                list.AppendLine(" " + actualName + ",");
            }
        }
        return "object not found... try\n" + list;
    }

    private object PrintEvents(string[] args)
    {
        Messenger.Instance.PrintEventTable();
        return "Done";
    }

    /// <summary>
    /// Skips entries that have been destroyed since they were disabled, then forgets all of them.
    /// </summary>
    private object ResetDisabled(string[] args)
    {
        foreach (GameObject obj in debugDisabledObjects)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
        }
        debugDisabledObjects.Clear();
        return "Done";
    }

    private object TestCheerAnimation(string[] args)
    {
        Instance.PlayerController.PlayCheerAnim();
        return "Done";
    }

    #endregion

    /// <summary>
    /// Removes itself so the HUD is shown once for each time Respawn registers it.
    /// </summary>
    private void OnIntroFinished()
    {
        Messenger.RemoveListener(Messages.IntroFinished, OnIntroFinished);
        UIController.Instance.ShowHUD();
    }
}
