/*
 * Drives a maze NPC through one per-frame state machine. It stays parked and inert until a delay
 * read from its actor state runs out, then appears at its spawn point and roams random paths
 * biased toward the player. After a sighting it chases the player, and once close enough it
 * suspends the player, speaks a line and loads the previous scene. RunMyBehaviour owns the state,
 * while OnNewRoamPathReceived, OnPathSearchComplete and OnStoppedMoving change the state or flags
 * between frames. All speech goes through DoSpeak, which reads clips from the oneliner bundle that
 * DoInit starts downloading and restarts the random-speech timer.
 */
using Lornevel;
using Lornevel.Loca;
using Pathfinding;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(NPCController))]
public class MonocleSecretiaBehaviour : StoryBehaviour
{
    #region StateVars
    /// <summary>
    /// Key of the actor-state number read in DoInit as the spawn delay; it is compared against
    /// summed Time.deltaTime, so it is in seconds.
    /// </summary>
    public static readonly string spawnDelayStateName = "mazeSpawnDelay";

    /// <summary>
    /// TurnTowardsNewRoamPath covers both the short stand-still after a new roam path arrives and
    /// the turn toward its first waypoint before walking.
    /// </summary>
    private enum MyStates
    {
        WaitingToSpawn,
        Roaming,
        Alerted,
        CaughtPlayer,
        TurnTowardsNewRoamPath
    }

    /// <summary>
    /// Roaming lines are taken with Next() in every state except Alerted, which takes from
    /// AlertOnelinersKeyPlaylist instead.
    /// </summary>
    private Playlist<string> RoamingOnelinerKeyPlaylist;
    private Playlist<string> AlertOnelinersKeyPlaylist;

    // keys from the AssetBundle to use
    private static readonly string SpawnOnelinerKey = "oneliner_Monocle_ISmellABrat";
    private static readonly string CaughtOnelinerKey = "oneliner_Monocle_NothingBetterToDoBrat";

    /// <summary>
    /// The same string is used to start the download in DoInit and to look the bundle up in
    /// DoSpeak, so both always refer to the current language's bundle.
    /// </summary>
    private string OnelinerBundleUrl => $"{TextLocalization.CurrentLanguage}/audiobundles/oneliners_mazemonocle.assetbundle";

    private float endPathPauseTimeElapsed = 0;
    /// <summary>
    /// Seconds since the player was last seen while Alerted; zeroed on every sighting and compared
    /// against alertCooldownTime.
    /// </summary>
    private float alertTimeElapsed = 0;
    private float chosenRandomSpeechDelay = 0;
    private float randomSpeechDelayElapsed = 0;
    private SPPlayerCamera playerCam = null;
    private Path nextRoamPath = null;
    private AudioSource talkSource = null;
    /// <summary>
    /// True from the moment ChasePlayer requests a path until OnPathSearchComplete runs or the
    /// chase ends, so at most one chase request is pending.
    /// </summary>
    private bool busySearchingChasePath = false;
    private float spawnTime = 0;
    private float spawnTimeElapsed = 0;

    private MonocleAudioModule audioModule;
    #endregion

    #region Settings
    private string characterLayerName = "Character";
    private string obstacleLayerName = "Obstacles";
    private string AstarObstacleLayerName = "AstarObstacle";

    /// <summary>
    /// Upper bound of the random search length given to RandomPath.Construct; the lower bound is
    /// 100, and the integer Random.Range never returns the upper bound itself.
    /// </summary>
    private int randomDestinationGDistance = 10000;
    private int randomDestinationAimStrenght = 100;

    /// <summary>
    /// With linear rolloff, the voice fades to silence at this distance from the NPC.
    /// </summary>
    private float audioMaxDistance = 18.0f;

    private float lookheight = 0.5f;
    /// <summary>
    /// Half-angle of the view cone, since it is compared with the angle between forward and the
    /// player direction; the cone is 120 degrees wide in total.
    /// </summary>
    private float viewConeAngle = 60.0f;
    private float viewConeLength = 7.0f;
    /// <summary>
    /// Distance under which the player counts as caught; ChasePlayer also uses it as the tolerance
    /// between a chase path's end and the player.
    /// </summary>
    private float monocleCatchTreshold = 0.7f;
    private float endPathPauseTime = 1f;
    /// <summary>
    /// Passed to Vector3.RotateTowards as radians per second; at 60 fps that is 0.1 radian, about
    /// 5.7 degrees, per frame.
    /// </summary>
    private float rotateTowardNewRoamSpeed = 6;
    private float alertCooldownTime = 5;

    private float randomSpeechDelayMin = 8;
    private float randomSpeechDelayMax = 13;

    /// <summary>
    /// Seconds to wait for the caught line to start playing before leaving the maze without it.
    /// </summary>
    private float monocleCatchNoAudioTimeout = 2;
    #endregion

    protected override bool PreLoadOneliners => true;

    private MyStates myState = MyStates.WaitingToSpawn;

    protected override void DoInit()
    {
        // assign lists
        this.AlertOnelinersKeyPlaylist = new Playlist<string>(
            "oneliner_Monocle_IHaveYouInMySights",
            "oneliner_Monocle_ThinkIDontSeeYou",
            "oneliner_Monocle_ISawThat2",
            "oneliner_Monocle_EyeOnYou2",
            "oneliner_Monocle_SeenYou2",
            "oneliner_Monocle_SeenYou3");

        this.RoamingOnelinerKeyPlaylist = new Playlist<string>(
            "oneliner_Monocle_IDontHaveToInvent",
            "oneliner_Monocle_AllThisTrouble",
            "oneliner_Monocle_IWantToBeHuman",
            "oneliner_Monocle_PainInMyBrain",
            "oneliner_Monocle_AllThisWork",
            "oneliner_Monocle_IDoWhatIWant");

        StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(this.OnelinerBundleUrl));

        // Stored as seconds; WaitingToSpawn counts up to it before calling Spawn.
        this.spawnTime = (float)Actor.State.GetNumber(MonocleSecretiaBehaviour.spawnDelayStateName);

        // Added at runtime so each NPC has its own voice source, set to non-looping with linear
        // falloff.
        this.talkSource = base.gameObject.AddComponent<AudioSource>();
        this.talkSource.loop = false;
        this.talkSource.rolloffMode = AudioRolloffMode.Linear;
        this.talkSource.maxDistance = audioMaxDistance;

        // Both controllers stay off and the NPC is parked far above the level, so it neither moves
        // nor collides until Spawn re-enables them.
        this.GetComponent<NPCController>().enabled = false;
        this.GetComponent<CharacterController>().enabled = false;
        this.transform.position = new Vector3(0, 1000, 0);

        StartCoroutine(this.RunMyBehaviour());
    }

    void Spawn()
    {
        // Fetched only here because only states after spawning use the audio module.
        this.audioModule = base.gameObject.GetComponent<MonocleAudioModule>();

        // The spawn point is looked up by the object name stored in the actor state.
        GameObject spawnObject = GameObject.Find(this.Actor.State.SpawnPoint);
        base.gameObject.transform.position = spawnObject.transform.position;
        base.gameObject.transform.rotation = spawnObject.transform.rotation;

        // Turned on only after the transform is placed on the spawn point.
        this.GetComponent<NPCController>().enabled = true;
        this.GetComponent<CharacterController>().enabled = true;

        // The path arrives asynchronously through OnNewRoamPathReceived, which sets nextRoamPath
        // and the turning state.
        this.GetNewRoamLocation();
        this.ResetRandomOnelinerTimer();
        StartCoroutine(this.DoSpeak(SpawnOnelinerKey));
    }

    /// <summary>
    /// Runs one step per frame, so every timer adds Time.deltaTime; while Suspended nothing
    /// advances, including the timers.
    /// </summary>
    IEnumerator RunMyBehaviour()
    {
        while (true)
        {
            while (this.Suspended)
            {
                yield return null;
            }

            switch (myState)
            {
                case MyStates.WaitingToSpawn:
                    // With a spawn delay of 3, this branch waits roughly 3 seconds of frames
                    // before spawning.
                    if (this.spawnTimeElapsed > this.spawnTime)
                    {
                        this.myState = MyStates.TurnTowardsNewRoamPath;
                        this.endPathPauseTimeElapsed = 0;
                        this.GetNewRoamLocation();
                        Spawn();
                    }
                    else
                    {
                        this.spawnTimeElapsed += Time.deltaTime;
                    }
                    break;
                case MyStates.TurnTowardsNewRoamPath:
                    // The switch to Alerted happens before StartSpeak, so an alert line is chosen;
                    // the rest of this case still runs in the same frame.
                    if (this.CanSeePlayer())
                    {
                        this.myState = MyStates.Alerted;
                        this.audioModule.SetMood(MonocleMood.Overdrive);
                        StartSpeak();
                        this.controller.Running = true;
                    }

                    this.endPathPauseTimeElapsed += Time.deltaTime;
                    // For the first endPathPauseTime seconds the NPC just stands, while still
                    // speaking and checking for a catch.
                    if(this.endPathPauseTimeElapsed < this.endPathPauseTime)
                    {
                        this.CheckToSpeakRandomly();
                        this.CheckIfPlayerIsCaught();
                    }
                    else
                    {
                        // vectorPath[0] is the start position, so index 1 is the first waypoint to
                        // face; a path with fewer points gives nothing to turn to and a new one is
                        // requested.
                        if (this.nextRoamPath.vectorPath.Count > 1)
                        {
                            Vector3 dstDirection = this.nextRoamPath.vectorPath[1] - this.transform.position;
                            float maxRotate = this.rotateTowardNewRoamSpeed * Time.deltaTime;

                            Vector3 newDirection = Vector3.RotateTowards(this.transform.forward, dstDirection, maxRotate, 0.0f);

                            // Within 1 degree the walk starts and the state becomes Roaming; the
                            // break skips this frame's speech and catch checks.
                            if (Vector3.Angle(dstDirection, newDirection) <= 1)
                            {
                                this.controller.WalkOnPath(this.nextRoamPath);
                                this.myState = MyStates.Roaming;
                                break;
                            }
                            else
                            {
                                this.transform.rotation = Quaternion.LookRotation(newDirection, Vector3.up);
                            }
                        }
                        else
                        {
                            this.GetNewRoamLocation();
                        }
                        this.CheckToSpeakRandomly();
                        this.CheckIfPlayerIsCaught();
                    }
                    break;
                // Roaming holds no timer of its own; OnStoppedMoving requests the next roam path
                // when the walk ends.
                case MyStates.Roaming:
                    if (this.CanSeePlayer())
                    {
                        this.myState = MyStates.Alerted;
                        this.audioModule.SetMood(MonocleMood.Overdrive);
                        StartSpeak();
                        this.controller.Running = true;
                    }
                    this.CheckToSpeakRandomly();
                    this.CheckIfPlayerIsCaught();
                    break;
                case MyStates.Alerted:
                    this.alertTimeElapsed += Time.deltaTime;

                    if (this.CanSeePlayer())
                    {
                        this.alertTimeElapsed = 0;
                    }

                    // After 5 seconds without a sighting the chase ends; the state is changed
                    // before StartSpeak so that a roaming line is chosen.
                    if (this.alertTimeElapsed > this.alertCooldownTime)
                    {
                        this.GetNewRoamLocation();
                        this.controller.Running = false;
                        // Cleared here because a pending chase request no longer matters once
                        // roaming resumes.
                        this.busySearchingChasePath = false;
                        this.myState = MyStates.TurnTowardsNewRoamPath;

                        StartSpeak();
                        this.audioModule.SetMood(MonocleMood.Normal);
                    }
                    else
                    {
                        this.ChasePlayer();
                    }
                    this.CheckToSpeakRandomly();
                    this.CheckIfPlayerIsCaught();
                    break;
                case MyStates.CaughtPlayer:
                    // The camera is found once and cached; with no main camera or no
                    // SPPlayerCamera on it, the whole behaviour coroutine ends.
                    if (this.playerCam == null)
                    {
                        if (Camera.main == null)
                        {
                            yield break;
                        }

                        this.playerCam = Camera.main.GetComponent<SPPlayerCamera>();

                        if (playerCam == null)
                        {
                            yield break;
                        }
                    }

                    // Raised a fixed 0.02 per frame, not scaled by time, so the rate depends on
                    // frame rate.
                    this.playerCam.height += 0.02f;

                    break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Only the moving states call this, so after switching to CaughtPlayer it is not reached
    /// again.
    /// </summary>
    void CheckIfPlayerIsCaught()
    {
        if (Vector3.Distance(base.transform.position, Lornevel.MonoSingleton<GameController>.Instance.Player.transform.position) < this.monocleCatchTreshold)
        {
            this.myState = MyStates.CaughtPlayer;
            MonoSingleton<GameController>.Instance.SuspendPlayer();
            this.controller.Stop();
            // Stopping the current line first lets WaitToExitSecretia detect when the caught line
            // starts playing.
            this.talkSource.Stop();
            this.audioModule.SetMood(MonocleMood.Bored);

            StartCoroutine(this.DoSpeak(CaughtOnelinerKey));

            StartCoroutine(this.WaitToExitSecretia());
        }
    }

    /// <summary>
    /// Fires once the elapsed time passes the delay chosen by ResetRandomOnelinerTimer; DoSpeak
    /// resets the timer as it starts, and speech caused by state changes does the same.
    /// </summary>
    void CheckToSpeakRandomly()
    {
        this.randomSpeechDelayElapsed += Time.deltaTime;

        if(this.randomSpeechDelayElapsed > this.chosenRandomSpeechDelay)
        {
            StartSpeak();

            this.randomSpeechDelayElapsed = 0;
        }
    }

    bool CanSeePlayer()
    {
        if (!MonoSingleton<GameController>.Instance.HasPlayer)
            return false;

        Vector3 lookHeightVector = new Vector3(0.0f, this.lookheight, 0.0f);

        RaycastHit hit;
        // Characters and both obstacle layers are in the mask, so the first thing hit is either
        // the player or whatever blocks the view.
        int layerMask = 1 << LayerMask.NameToLayer(this.characterLayerName) 
            | 1 << LayerMask.NameToLayer(this.obstacleLayerName)
            | 1 << LayerMask.NameToLayer(this.AstarObstacleLayerName); // || not working with masks so had to do bitshifting

        // The cheap cone tests run before the raycast; a player 70 degrees off forward, or 8 units
        // away, is rejected here.
        if(Vector3.Angle(MonoSingleton<GameController>.Instance.Player.transform.position - this.transform.position, this.transform.forward) > this.viewConeAngle
            || Vector3.Distance(this.transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > this.viewConeLength)
        {
            return false;
        }

        // Both ends of the ray are raised by lookheight; if nothing is hit within 100 units, hit
        // keeps its default with a null collider.
        Physics.Raycast(this.transform.position + lookHeightVector, (MonoSingleton<GameController>.Instance.Player.transform.position + lookHeightVector - this.transform.position).normalized, out hit, 100, layerMask);

        bool hitCorrect = hit.collider == MonoSingleton<GameController>.Instance.Player.GetComponent<Collider>(); // if correct actually hit with the correct thing so no obstacle

        // Drawn only for debugging the line of sight: green when the player was hit, red
        // otherwise.
        Debug.DrawRay(this.transform.position + lookHeightVector, MonoSingleton<GameController>.Instance.Player.transform.position + lookHeightVector - this.transform.position, hitCorrect ? Color.green : Color.red);
        
        return hitCorrect; 
    }

    void ChasePlayer()
    {
        // Skips while a chase request is still pending, so requests do not pile up every frame.
        if (!MonoSingleton<GameController>.Instance.HasPlayer || this.busySearchingChasePath)
            return;

        if (this.controller.CurrentPath != null)
        {
            // The current path is kept while its last point is within the catch distance of the
            // player; if the player moved 1 unit away from it, a new path is requested.
            bool hasToCalculateChasePath = Vector3.Distance(this.controller.CurrentPath.vectorPath[this.controller.CurrentPath.vectorPath.Count() - 1], MonoSingleton<GameController>.Instance.Player.transform.position) > this.monocleCatchTreshold;

            if (!hasToCalculateChasePath)
                return;
        }

        this.busySearchingChasePath = true;
        Path chasePath = Pathfinding.ABPath.Construct(this.transform.position, MonoSingleton<GameController>.Instance.Player.transform.position);
        this.controller.FindAndWalkOnPath(chasePath);
    }

    void OnPathSearchComplete()
    {
        this.busySearchingChasePath = false;
    }

    void GetNewRoamLocation()
    {
        this.controller.Stop();
        // The search length is random between 100 and randomDestinationGDistance; aim and
        // aimStrength bias the random endpoint toward where the player is right now.
        RandomPath newRandomDstPath = Pathfinding.RandomPath.Construct(this.transform.position, UnityEngine.Random.Range(100, this.randomDestinationGDistance));
        newRandomDstPath.aim = MonoSingleton<GameController>.Instance.Player.transform.position;
        newRandomDstPath.aimStrength = this.randomDestinationAimStrenght;

        var seeker = base.gameObject.GetComponent<Seeker>();

        // Runs asynchronously on the Seeker; the result arrives in OnNewRoamPathReceived.
        seeker.StartPath(newRandomDstPath, this.OnNewRoamPathReceived);
    }

    private void OnNewRoamPathReceived(Path newPath)
    {
        this.nextRoamPath = newPath;
        // Restarts the stand-still pause so every new roam path begins with endPathPauseTime
        // seconds of standing before the turn.
        this.endPathPauseTimeElapsed = 0;
        this.myState = MyStates.TurnTowardsNewRoamPath;
    }

    void OnStoppedMoving()
    {
        // Only a finished roam walk chains into a new roam path; stopping during a chase is left
        // to ChasePlayer.
        if (this.myState == MyStates.Roaming)
        {
            GetNewRoamLocation();
        }
    }

    void StartSpeak()
    {
        string speakType = (this.myState == MyStates.Alerted) ? this.AlertOnelinersKeyPlaylist.Next() : this.RoamingOnelinerKeyPlaylist.Next();

        StartCoroutine(this.DoSpeak(speakType));
    }

    /// <summary>
    /// Resets the random-speech timer first so an automatic line does not follow right after this
    /// one; UI busy is set while loading and cleared on every exit path.
    /// </summary>
    IEnumerator DoSpeak(string onelinerId)
    {
        this.ResetRandomOnelinerTimer();

        MonoSingleton<UIController>.Instance.SetBusy(true);
        AssetBundle audioBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(this.OnelinerBundleUrl);

        // The bundle download started in DoInit may not have finished, in which case this line is
        // skipped.
        if (audioBundle == null)
        {
            UnityEngine.Debug.LogWarning("Error getting oneliner bundle for monocle");
            MonoSingleton<UIController>.Instance.SetBusy(false);
            yield break;
        }

        AudioClip loadedSound = audioBundle.LoadAsset<AudioClip>(onelinerId);

        if (loadedSound == null)
        {
            UnityEngine.Debug.LogWarning($"Error getting {onelinerId} from monocle bundle");
            MonoSingleton<UIController>.Instance.SetBusy(false);
            yield break;
        }

        // Waits until the clip data is loaded before playing it.
        while (loadedSound.loadState != AudioDataLoadState.Loaded)
        {
            yield return null;
        }

        MonoSingleton<UIController>.Instance.SetBusy(false);

        this.talkSource.Stop();
        this.talkSource.clip = loadedSound;

        this.talkSource.volume = MonoSingleton<GameController>.Instance.VoicesVolume;
        this.talkSource.Play();

        // The audio already plays, but the balloon is shown only after the game is no longer
        // suspended; it is silent because talkSource carries the sound, and it lasts as long as
        // the clip.
        while (this.Suspended)
        {
            yield return null;
        }

        UGUIBalloonController.RemoveBalloons(gameObject);
        BalloonParams parameters = BalloonParams.CreateSilentBalloon(gameObject, onelinerId, loadedSound.length);
        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(parameters);
    }

    void ResetRandomOnelinerTimer()
    {
        this.randomSpeechDelayElapsed = 0;
        // A uniform delay between 8 and 13 seconds; for example, Random.value 0.5 gives 8 + 0.5 *
        // 5 = 10.5.
        this.chosenRandomSpeechDelay = this.randomSpeechDelayMin + UnityEngine.Random.value * (this.randomSpeechDelayMax - this.randomSpeechDelayMin);
    }

    /// <summary>
    /// Gives the caught line up to monocleCatchNoAudioTimeout seconds to start, then waits for its
    /// length plus half a second before returning to the scene and exit spawn recorded in
    /// MazeSceneParams.
    /// </summary>
    IEnumerator WaitToExitSecretia()
    {
        MazeSceneParams param = (MazeSceneParams)MonoSingleton<GameController>.Instance.GetSceneParam();

        float monocleCatchTimeElapsed = 0;

        while (!this.talkSource.isPlaying)
        {
            monocleCatchTimeElapsed += Time.deltaTime;
            if(monocleCatchTimeElapsed > this.monocleCatchNoAudioTimeout)
            {
                MonoSingleton<GameController>.Instance.LoadScene(param.PreviousScene, param.ExitSpawn);
                yield break;
            }
            yield return null;
        }

        monocleCatchTimeElapsed = 0;

        while(monocleCatchTimeElapsed < (this.talkSource.clip.length + 0.5f))
        {
            monocleCatchTimeElapsed += Time.deltaTime;
            yield return null;
        }

        MonoSingleton<GameController>.Instance.LoadScene(param.PreviousScene, param.ExitSpawn);
    }
}
