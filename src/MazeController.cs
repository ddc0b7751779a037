/*
 * Runs a maze scene. Awake picks one random layout and activates only its doors, keys, start and
 * stop, then waits for the player, places them at that start, spawns kwetons and only then reports
 * itself loaded. If the delay is positive, a monocle actor is also sent into the scene once the
 * story is ready. Pickups raise a counter shown on the HUD. Reaching the exit flags completion and
 * returns to the scene named in MazeSceneParams. The pre-scene-load handler then saves the result,
 * reports it online and unsubscribes.
 */
using System;
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;




public class MazeController : MonoBehaviour, ISceneLoadable
{
    #region Config

    public int nrOfKwetonsPerLevel = 4;
    public float monocleSpawnDelayTime = 20f;
    #endregion

    #region StoryState

    private readonly string stateMazeSolved = "mazesolved";
    private readonly string stateKwetonsCollected = "mazekwetonscollected";
    #endregion

    #region Audio

    private readonly float positiveGameSoundVolume = 0.6f;
        
    public AudioClip kwetonPickupAudio;
    public AudioClip openDoorAudio;
    public AudioClip finishedAudio;
    public AudioClip failAudio;
        
    private AudioSource audioSource;

    #endregion
        
    bool ISceneLoadable.UnregisterWhenFinished
    {
        get { return true; }
    }

    /// <summary>
    /// Stored total minus stored collected, clamped at zero; total 10 and collected 8 gives 2,
    /// collected 12 gives 0. With no scene state it returns 0, so no kwetons spawn.
    /// </summary>
    private static int MazeKwetonsLeft
    {
        get
        {
            var sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
            if (sceneState == null)
            {
                return 0;
            }
            var totalKwetons = (int)sceneState.GetNumber("mazetotalkwetons");
            var collectedKwetons = (int) sceneState.GetNumber("mazekwetonscollected");
            var leftOver = totalKwetons - collectedKwetons;
            return leftOver >= 0 ? leftOver : 0;
        }
    }

    private void Awake()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);

        // Get audio source
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.enabled = true;
        audioSource.loop = false;

        Messenger.AddListener<string>(Messages.PreSceneLoad, ResetBeforeExit);

        // Must run before both coroutines, since they read chosenPlayerSpawn, which this sets.
        PickSetup();

        StartCoroutine(PositionPlayer());

        // With a delay of zero or less no monocle spawns and mazeMon stays null, which the exit
        // and reset code check for.
        if (monocleSpawnDelayTime > 0)
        {
            StartCoroutine(SpawnMonocle());
        }
    }

    /// <summary>
    /// Every layout is deactivated first so that only the randomly chosen one ends up visible.
    /// </summary>
    private void PickSetup()
    {
        foreach (var mazeSetup in setups)
        {
            foreach (var door in mazeSetup.doors)
            {
                door.SetActive(false);
            }

            foreach (var key in mazeSetup.keys)
            {
                key.SetActive(false);
            }

            mazeSetup.start.SetActive(false);
            mazeSetup.stop.SetActive(false);
        }

        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length
        // minus 1; an empty array makes the next line throw.
        var index = UnityEngine.Random.Range(0, setups.Length);
        var setup = setups[index];

        foreach (var doors in setup.doors)
        {
            var script = doors.GetComponent<SecretiaDoorController>();
            if (script == null)
            {
                Debug.LogError("This door in the maze setup has no SecretiaDoorController!");
                // Returning here leaves the remaining doors, keys, start and stop inactive and
                // chosenPlayerSpawn unset.
                return;
            }

            doors.SetActive(true);
            doors.tag = GlobalNames.MazeDoorTagName;
            script.keyGetCallback = OnKeyGet;
            script.openDoorCallback = OnDoorOpen;
        }

        foreach (var key in setup.keys)
        {
            key.SetActive(true);
        }

        setup.start.SetActive(true);
        setup.start.tag = GlobalNames.MazeStartTagName;

        setup.stop.SetActive(true);
        setup.stop.tag = GlobalNames.MazeStopTagName;

        chosenPlayerSpawn = setup.start.transform;
    }

    /// <summary>
    /// Polls every frame until a player exists; loadableComplete turns true only after placement
    /// and kweton spawning.
    /// </summary>
    private IEnumerator PositionPlayer()
    {
        while (!MonoSingleton<GameController>.Instance.HasPlayer)
        {
            yield return null;
        }

        MonoSingleton<GameController>.Instance.PlayerController.SetState(PlayerControllerState.Suspended);
        MonoSingleton<GameController>.Instance.Player.transform.position = chosenPlayerSpawn.position;
        MonoSingleton<GameController>.Instance.Player.transform.rotation = chosenPlayerSpawn.rotation;

        MonoSingleton<UIController>.Instance.UpdateMazeHUD(0);

        SpawnKwetons();

        loadableComplete = true;
    }

    private void SpawnKwetons()
    {
        // Shuffles the spawn points by sorting on a fresh random key for each one.
        var spawns = kwetonSpawns.OrderBy(k => UnityEngine.Random.value).ToArray();

        // Spawns the smallest of spawn-point count, per-level limit and kwetons left; 6 points,
        // limit 4 and 2 left gives 2. A null point still uses up one of those slots.
        for (var i = 0; i < spawns.Length && i < nrOfKwetonsPerLevel && i < MazeKwetonsLeft; i++)
        {
            var spawnPoint = spawns[i];
            if (spawnPoint != null)
            {
                Instantiate(kweton, spawnPoint.position, spawnPoint.rotation);
            }
        }
    }

    /// <summary>
    /// Spawns the monocle that is standing around in the current maze.
    /// </summary>
    private IEnumerator SpawnMonocle()
    {
		while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        mazeMon = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MazeMonocle);

        var state = mazeMon.State;
        state.CurrentScene = MonoSingleton<GameController>.Instance.CurrentScene;
        // The monocle's spawn point is the name of the chosen start object.
        state.SpawnPoint = chosenPlayerSpawn.name;
        state.SetNumber(MonocleSecretiaBehaviour.spawnDelayStateName, monocleSpawnDelayTime);

        mazeMon.Init(MonoSingleton<GameController>.Instance.CurrentScene);
    }

    /// <summary>
    /// The count lives only in this object until ResetBeforeExit adds it to the scene state on
    /// completion.
    /// </summary>
    public void PickUpKweton(GameObject kwetonInstance)
    {
        audioSource.PlayOneShot(kwetonPickupAudio, 
            MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * positiveGameSoundVolume); 
        kwetonsPickedUp++;
        Destroy(kwetonInstance);

        MonoSingleton<UIController>.Instance.UpdateMazeHUD(kwetonsPickedUp);
    }

    void OnKeyGet()
    {
        audioSource.PlayOneShot(kwetonPickupAudio,
            MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * positiveGameSoundVolume);
    }

    void OnDoorOpen()
    {
        audioSource.PlayOneShot(openDoorAudio, 
            MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume);
    }

    public void PlayerReachedExit()
    {
        // Set before the scene load so that the pre-scene-load handler takes the save branch.
        mazeCompleted = true;

        // suspend the monocle
        if (mazeMon != null && mazeMon.CurrentBehaviour != null)
        {
            mazeMon.CurrentBehaviour.SetSuspended(true);
        }

        audioSource.PlayOneShot(finishedAudio, MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume);

        // A hard cast: a parameter of another type throws, and null skips the return load.
        var param = (MazeSceneParams)MonoSingleton<GameController>.Instance.GetSceneParam();
        
        if (param != null)
        {
            MonoSingleton<GameController>.Instance.LoadScene(param.PreviousScene, param.ExitSpawn);
        }
    }

    /// <summary>
    /// Called through the PreSceneLoad message on any scene change, with or without the maze
    /// finished.
    /// </summary>
    public void ResetBeforeExit(string nextScene)
    {
        // update story state if all is said and done

        if (mazeCompleted)
        {
            var sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
            sceneState.SetBool(stateMazeSolved, true);
            // Adds this run's pickups to the stored total; stored 3 plus 2 picked up saves 5.
            sceneState.SetNumber(stateKwetonsCollected,
                sceneState.GetNumber(stateKwetonsCollected) + kwetonsPickedUp);

            Actions.FinishedMaze(kwetonsPickedUp,
                p =>
                {
                    // Coins are refreshed only when the report comes back without an error.
                    if (p.Error == ProfileErrors.None)
                    {
                        MonoSingleton<ProfileMan>.Instance.Profile.UpdateCoins();
                    }
                });

            StateSaveRequest.SaveState(sceneState);
        }
        else
        {
            // Leaving without reaching the exit plays the fail sound and saves nothing.
            audioSource.PlayOneShot(failAudio,
                MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume);
        }

        if (mazeMon != null)
        {
            // remove current scene so he doesn't spawn (out of maze when opened, etc)
            // when monocle loads this scene and it turns out this state is not set, he will remove himself
            mazeMon.State.CurrentScene = string.Empty;
        }

        // remove the hud element on scene exit
        MonoSingleton<UIController>.Instance.HidePopupImmediatly();

        // remove listener to prevent multiple calls.
        Messenger.RemoveListener<string>(Messages.PreSceneLoad, ResetBeforeExit);
    }

    #region ISceneLoadable
    private Transform chosenPlayerSpawn;
    /// <summary>
    /// Stays false until PositionPlayer has finished.
    /// </summary>
    bool ISceneLoadable.IsLoadableLoaded { get { return loadableComplete; } }

    //we are loadable

    private bool loadableComplete = false;
    #endregion


    /// <summary>
    /// One entry is chosen at random on each load.
    /// </summary>
    public MazeSetup[] setups;
    public Transform[] kwetonSpawns;  
    public GameObject kweton;

    private Actor mazeMon;

    private bool mazeCompleted;
    private int kwetonsPickedUp;
}

/// <summary>
/// Read back as the scene parameter when the exit is reached, to load PreviousScene at ExitSpawn.
/// </summary>
public class MazeSceneParams
{
    public string PreviousScene;
    public string ExitSpawn;
}
