/*
 * Runs a click-to-throw minigame. Once the story state is loaded, a round starts when the player
 * enters the inner trigger, or clicks the start trigger if the scene flag is already set.
 * SetUpGame suspends the player, tweens the camera in and swaps the player's animator. StartGame
 * sets gameActive and starts a self-restarting spawn loop that fills free slots in clones with
 * targets. Clicks in Update or OnClickPrefab throw a projectile, and hits change score or
 * currentLives until a limit calls FinishGame. ExitGame tweens the camera back, restores the
 * player and saves the played flag once.
 */
using System;
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel
{
    public class ThrowZoneController : MonoBehaviour
    {
        /// <summary>
        /// Seconds for the camera move and the field-of-view blend into the game view; Exit also
        /// uses it for the field-of-view blend back.
        /// </summary>
        private static readonly float introTime = 2f;
        /// <summary>
        /// Seconds for the camera's move and rotation back to cameraStartPosition.
        /// </summary>
        private static readonly float exitTime = 1f;
        private static readonly float scaleTime = 0.7f;
        /// <summary>
        /// Targets spawn at 0.1 of their prefab scale and tween to 10 times that, so 0.1 × 10 ends
        /// at the original size after scaleTime.
        /// </summary>
        private static readonly float startScaleFactor = 0.1f;
        private static readonly float normalScaleFactor = 10f;
        /// <summary>
        /// Bounds in seconds of the random pause after each spawn attempt.
        /// </summary>
        private static readonly float nextSpawnMinTime = 0.5f;
        private static readonly float nextSpawnMaxTime = 2.5f;
        /// <summary>
        /// Flight time of a projectile; HitObject fires hitOffSetTime earlier, at 0.45 s, so the
        /// target reacts just before the impact effect appears at 0.5 s.
        /// </summary>
        private static readonly float throwDuration = 0.5f;
        private static readonly float hitOffSetTime = 0.05f;
        /// <summary>
        /// FixPlayerPosition snaps the player onto playerPosition only when the player is farther
        /// than this many units from it.
        /// </summary>
        private static readonly float playerPositionOffSet = 0.5f;
        /// <summary>
        /// Largest distance in units between the player and the start trigger at which a
        /// start-trigger click is accepted.
        /// </summary>
        private static readonly float interactionDistance = 3f;
        /// <summary>
        /// SetCurrentLives replaces any lives count outside 3 to 15 inclusive with this default of
        /// 4.
        /// </summary>
        private static readonly float defaultAmountOfLives = 4f;
        private static readonly float minAmountOfLives = 3f;
        private static readonly float maxAmountOfLives = 15f;

        public GameObject innerTriggerArea;
        public GameObject outerTriggerArea;
        public Transform[] spawnPoints;
        public GameObject[] prefabs;

        public float lifetimeParticleEffect = 0.5f;
        public bool playerHasFixedPosition;
        public Transform playerPosition;
        public Transform cameraPosition;
        public Transform cameraStartPosition;
        public int pointsToScore;
        /// <summary>
        /// Requested lives per round, range-checked by SetCurrentLives before use.
        /// </summary>
        public int amountOfLives;

        public GameObject throwObject;
        public Transform throwObjectPosition;

        public RuntimeAnimatorController playerThrowAC;
        public int maxAmountOfTargets;

        public Transform[] throwObjectPositions;
        public bool playerRotationEnabled;
        public bool targetsAreFriendly;
        /// <summary>
        /// Clicked points closer than this to the player are not thrown at.
        /// </summary>
        public float minThrowDistance;
        public bool saveMinigamePlayed = true;
        public GameObject hitParticleEffect;
        public Sprite gameBorder;
        public Sprite livesDecoration;
        public Sprite scoreDecoration;
        public GameObject startTrigger;

        public AudioClip[] spawnSounds;
        public AudioClip[] impactSounds;
        public AudioClip[] enemyHitSounds;
        public AudioClip[] throwSounds;

        private string throwAnim = "Throw";
        private string wristEffectName = "WristEffect(Clone)";

        public GameObject controller;

        public float gameFieldOfView = 60f;


        private bool startGameAllowed;
        private bool gameActive;
        private bool playerIsThrowing;
        private bool won;

        /// <summary>
        /// One slot per spawn point, index-aligned with spawnPoints; a non-null entry means that
        /// point holds a live target.
        /// </summary>
        private GameObject[] clones;

        /// <summary>
        /// The player's animator controller, saved in SetUpGame so Exit and
        /// SetPlayerDefaultAnimatorController can restore it.
        /// </summary>
        private RuntimeAnimatorController defaultAC;
        private GameObject player;
        private GameObject wristEffect;
        private SoundEffect soundEffect;

        private int currentLives;
        private int score;
        private int amountOfSpawns;
        private Animator playerAnimator;

        private BasePlayerCamera _playerCam;
        private SceneState sceneState;

        /// <summary>
        /// Scene field of view and attenuation, captured in SetUpGame; they are the start of the
        /// blend in UpdateFieldOfView and the end of the blend back.
        /// </summary>
        private float sceneFieldOfView;

        private static readonly float _gameAttenuation = 0f;
        private float _sceneAttenuation;

        /// <summary>
        /// Fetched from GameController on first use and cached.
        /// </summary>
        private BasePlayerCamera PlayerCamera
        {
            get
            {
                return _playerCam ?? (_playerCam = GameController.Instance.PlayerCamera);
            }
        }

        private UGUIThrowZonePanelController _uiPanelController;
        /// <summary>
        /// Looked up by GameObject name on each access until found, then cached; it returns null
        /// while no ThrowZonePanel exists.
        /// </summary>
        private UGUIThrowZonePanelController PanelController
        {
            get
            {
                if (_uiPanelController == null)
                {
                    var panel = GameObject.Find("ThrowZonePanel");
                    if (panel != null)
                    {
                        _uiPanelController = panel.GetComponent<UGUIThrowZonePanelController>();
                    }
                }
                return _uiPanelController;
            }
        }

        private void Start()
        {
            StartCoroutine(DoInit());
        }

        public int GetCurrentLives()
        {
            return currentLives;
        }

        public int GetCurrentScore()
        {
            return score;
        }

        /// <summary>
        /// Waits frame by frame until the story state and actors are ready, because the scene state
        /// and player are read from them. A scene without the played flag lets the inner trigger
        /// start the game directly. Otherwise, or with no scene state, the trigger areas are turned
        /// off and only the start trigger can begin a round.
        /// </summary>
        IEnumerator DoInit()
        {
            while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
                yield return null;
            sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
            playerAnimator = GameController.Instance.Player.GetComponent<Animator>();
            player = GameController.Instance.Player;
            wristEffect = GameObject.Find(wristEffectName);

            if (sceneState != null && !sceneState.GetBool("playedSnowballMinigame"))
            {
                startGameAllowed = true;
            }
            else
            {
                SetTriggers(false);
                startTrigger.SetActive(true);
                AddOnClickListener();
            }
            gameActive = false;
        }

        /// <summary>
        /// Ignored when the player is more than interactionDistance from the start trigger. The
        /// trigger's EventTrigger is disabled so a round cannot be started twice; Exit enables it
        /// again.
        /// </summary>
        public void OnClickStartTrigger(GameObject go)
        {
            if (Vector3.Distance(startTrigger.transform.position, GameController.Instance.Player.transform.position) > interactionDistance)
                return;
            if (startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>() != null)
                startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;
            StartCoroutine(SetUpGame());
        }

        /// <summary>
        /// Only the player's collider counts, and only while startGameAllowed is set, which happens
        /// in DoInit on a first visit.
        /// </summary>
        public void OnInnerTriggerEnter(PhysicsTriggerEventData data)
        {
            if (data.Other.gameObject != GameController.Instance.Player)
                return;
            if (startGameAllowed)
                StartCoroutine(SetUpGame());
        }

        /// <summary>
        /// Costs a life only in an active round with hostile targets. With 4 lives, the fourth hit
        /// brings currentLives to 0 and ends the round as a loss, since won stays false.
        /// </summary>
        public void OnHitPlayer()
        {
            if (targetsAreFriendly) return;
            if (!gameActive)
                return;
            currentLives--;

            PanelController.SetLives(currentLives, amountOfLives);

            if (currentLives <= 0)
                FinishGame();
        }

        /// <summary>
        /// Resets round state and suspends the player, then tweens the camera to cameraPosition
        /// over introTime while blending field of view and attenuation. The player camera is
        /// disabled so it does not fight the tweens. gameActive stays false here, so clicks and
        /// hits are ignored until StartGame.
        /// </summary>
        IEnumerator SetUpGame()
        {
            score = 0;
            SetCurrentLives(amountOfLives);
            amountOfSpawns = spawnPoints.Length;
            // Sized to the spawn point count so each point holds at most one target.
            clones = new GameObject[amountOfSpawns];
            SetTriggers(false);
            startGameAllowed = false;
            playerIsThrowing = false;
            won = false;
            UIController.Instance.HideHUD();
            UIController.Instance.ShowUI(false);
            var playerController = GameController.Instance.PlayerController;
            playerController.Suspend();
            
            if (wristEffect != null)
                wristEffect.SetActive(false);
            
            if (playerHasFixedPosition)
                playerController.WalkTo(playerPosition.transform.position);

            var cam = PlayerCamera.gameObject;
            sceneFieldOfView = PlayerCamera.FieldOfView;
            _sceneAttenuation = PlayerCamera.Attenuation;
            iTween.MoveTo(cam, iTween.Hash(
                iTweenX.position, cameraPosition,
                iTweenX.time, introTime,
                iTweenX.easeType, iTween.EaseType.easeInOutCubic
            ));

            iTween.RotateTo(cam, iTween.Hash(
                iTweenX.rotation, cameraPosition.transform.rotation.eulerAngles,
                iTweenX.time, introTime,
                iTweenX.easeType, iTween.EaseType.easeInOutCubic
            ));

            iTween.ValueTo(gameObject, iTween.Hash(
                iTweenX.from, 0f,
                iTweenX.to, 1f,
                iTweenX.time, introTime,
                iTweenX.onUpdate, "UpdateFieldOfView"
            ));

            PlayerCamera.enabled = false;

            // The panel and throw animator are applied only once the camera has arrived.
            yield return new WaitForSeconds(introTime);

            UIController.Instance.OpenPanel("ThrowZonePanel");
            UIController.Instance.ShowUI(true);

            defaultAC = playerAnimator.runtimeAnimatorController;
            playerAnimator.runtimeAnimatorController = playerThrowAC;
            playerAnimator.SetTrigger("Anticipation");
            // Snaps the player into place in case WalkTo has not yet reached playerPosition.
            FixPlayerPosition();
            Messenger.Broadcast(Messages.ThrowGameStarted, true);
        }

        /// <summary>
        /// iTween callback whose value runs between 0 and 1. For a scene field of view of 40 and a
        /// gameFieldOfView of 60, a value of 0.5 gives 50, and attenuation moves linearly toward 0
        /// in the same way.
        /// </summary>
        private void UpdateFieldOfView(float value)
        {
            PlayerCamera.FieldOfView = Mathf.Lerp(sceneFieldOfView, gameFieldOfView, value);
            PlayerCamera.Attenuation = Mathf.Lerp(_sceneAttenuation, _gameAttenuation, value);
        }

        /// <summary>
        /// Out-of-range requests fall back to the default: 2 or 20 become 4, while 7 stays 7.
        /// </summary>
        private void SetCurrentLives(int numberOfLives)
        {
            if (numberOfLives > maxAmountOfLives || numberOfLives < minAmountOfLives)
                numberOfLives = (int)defaultAmountOfLives;
            currentLives = numberOfLives;
        }

        private void FixPlayerPosition()
        {
            if (Vector3.Distance(GameController.Instance.Player.transform.position,
                playerPosition.transform.position) > playerPositionOffSet)
                GameController.Instance.Player.transform.position = playerPosition.transform.position;
        }

        /// <summary>
        /// Makes Update and OnHitPlayer respond, notifies controller if one is set (a missing
        /// receiver is tolerated) and starts the spawn loop.
        /// </summary>
        public void StartGame()
        {
            gameActive = true;
            if (controller != null)
            {
                controller.BroadcastMessage("OnConfirmationClicked", true, SendMessageOptions.DontRequireReceiver);
            }
            StartCoroutine(InstantiatePrefab());
        }

        /// <summary>
        /// Spawns one target per run. It waits while maxAmountOfTargets slots are filled, then
        /// retries random indexes until it finds an empty slot. The target faces playerPosition and
        /// is tagged so that Update's raycast throw skips it. It grows from a tenth of its size
        /// back to full with an elastic ease. After a random 0.5 to 2.5 s it starts a fresh copy of
        /// itself, so the loop runs until StopAllCoroutines is called on this component.
        /// </summary>
        IEnumerator InstantiatePrefab()
        {
            while (getAmountOfClones() >= maxAmountOfTargets)
            {
                yield return null;
            }
            var nr = UnityEngine.Random.Range(0, amountOfSpawns);
            while (clones[nr] != null)
                nr = UnityEngine.Random.Range(0, amountOfSpawns);
            var spawnPosition = spawnPoints[nr].position;
            var direction = (playerPosition.position - spawnPosition).normalized;
            var lookRotation = Quaternion.LookRotation(direction);
            var obj = Instantiate(prefabs[UnityEngine.Random.Range(0, prefabs.Length)], spawnPosition, lookRotation);
            if (obj != null)
            {
                obj.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = true;
                obj.tag = "throwTarget";
                clones[nr] = obj;
                obj.transform.localScale = obj.transform.localScale*startScaleFactor;
                PlayRandomSound(spawnSounds, 0.1f, 1f);
                iTween.ScaleTo(obj, iTween.Hash(
                        iTweenX.scale, obj.transform.localScale*normalScaleFactor,
                        iTweenX.time, scaleTime,
                        iTweenX.easeType, iTween.EaseType.easeOutElastic
                        ));
            }
            var randomTime = UnityEngine.Random.Range(nextSpawnMinTime, nextSpawnMaxTime);
            yield return new WaitForSeconds(randomTime);
            StartCoroutine(InstantiatePrefab());
        }

        /// <summary>
        /// Destroyed targets compare equal to null under Unity's object equality, so their slots
        /// count as free again without being cleared.
        /// </summary>
        private int getAmountOfClones()
        {
            return clones.Count(t => t != null);
        }
		
        /// <summary>
        /// Ignored while a projectile is in flight. The throw aims half a unit above the target,
        /// and HitObject scores the target once the projectile has nearly arrived.
        /// </summary>
        public void OnClickPrefab(GameObject go)
        {
            if (playerIsThrowing)
                return;
            ThrowBalloon(new Vector3(go.transform.position.x, go.transform.position.y + 0.5f, go.transform.position.z));
            StartCoroutine("HitObject", go);
        }

        /// <summary>
        /// After throwDuration it swaps the projectile for the hit effect and clears
        /// playerIsThrowing, which is what allows the next throw. The effect is removed
        /// lifetimeParticleEffect seconds later.
        /// </summary>
        IEnumerator DestroyThrowObject(GameObject go)
        {
            yield return new WaitForSeconds(throwDuration);
            var spawnRotation = gameObject.transform.rotation;
            var effect = Instantiate(hitParticleEffect, go.transform.position, spawnRotation);
            Destroy(go);
            PlayRandomSound(impactSounds, 0.1f, 0.8f);
            playerIsThrowing = false;
            yield return new WaitForSeconds(lifetimeParticleEffect);
            Destroy(effect);
        }

        /// <summary>
        /// Scores only if the target still exists when the projectile nearly lands. Reaching
        /// exactly pointsToScore sets won and finishes the round. The target's EventTrigger is then
        /// disabled so it cannot be clicked again.
        /// </summary>
        IEnumerator HitObject(GameObject go)
        {
            yield return new WaitForSeconds(throwDuration - hitOffSetTime);
            if (go != null)
            {
                go.SendMessage("IsHit");
                score += 1;
                PanelController.SetScore(score, pointsToScore);
                if (score == pointsToScore)
                {
                    won = true;
                    FinishGame();
                }
                go.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;
            }
        }

        /// <summary>
        /// Acts only during an active round. A left click on a non-target surface farther than
        /// minThrowDistance from the player throws there; targets are left to OnClickPrefab. With
        /// playerRotationEnabled, the player turns each frame toward the point under the cursor,
        /// taking only the Y angle from the look rotation.
        /// </summary>
        void Update()
        {
            if (gameActive)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.transform.gameObject.tag != "throwTarget" &&
                            !playerIsThrowing && Vector3.Distance(hit.point, player.transform.position) > minThrowDistance)
                            ThrowBalloon(hit.point);
                    }
                }
                if (playerRotationEnabled)
                {
                    RaycastHit hit;
                    var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))
                    {
                        var direction = (hit.point - player.transform.position).normalized;
                        var lookRotation = Quaternion.LookRotation(direction);
                        player.transform.rotation = Quaternion.Euler(player.transform.rotation.x, lookRotation.eulerAngles.y, player.transform.rotation.z);
                    }
                }
            }
        }

        /// <summary>
        /// Spawns the projectile at throwObjectPosition with the player's rotation, sets
        /// playerIsThrowing, fires the throw trigger and tweens the projectile to destination over
        /// throwDuration. Its cleanup runs on GameController.
        /// </summary>
        private void ThrowBalloon(Vector3 destination)
        {
            PlayRandomSound(throwSounds, 0.1f, 1f);
            var throwPosition = throwObjectPosition.transform.position;
            var currentPlayerRotation = GameController.Instance.Player.transform.rotation;
            var newObject = Instantiate(throwObject, throwPosition, currentPlayerRotation);
            playerIsThrowing = true;
            playerAnimator.SetTrigger(throwAnim);

            iTween.MoveTo(newObject, iTween.Hash(
                    iTweenX.position, destination,
                    iTweenX.time, throwDuration,
                    iTweenX.easeType, iTween.EaseType.easeInSine
                    ));
            GameController.Instance.StartCoroutine(DestroyThrowObject(newObject));
        }

        /// <summary>
        /// Shows the win or loss feedback and stops spawning; the camera and player stay in game
        /// mode until ExitGame.
        /// </summary>
        private void FinishGame()
        {
            PanelController.ShowFeedback(won);
            ClearGame();
        }

        public void ClearGame()
	{
	    // Stops the spawn loop and pending hits; DestroyThrowObject runs on GameController, so a
	    // projectile in flight still lands, is cleaned up and clears playerIsThrowing.
	    StopAllCoroutines();
	    DestroyClones();
	}
		
        /// <summary>
        /// Puts back the animator controller saved in SetUpGame.
        /// </summary>
        public void SetPlayerDefaultAnimatorController() {
		playerAnimator.runtimeAnimatorController = defaultAC;	
	}

        /// <summary>
        /// Stops this component's coroutines, including the spawn loop, before running the exit
        /// sequence.
        /// </summary>
        public void ExitGame()
        {
            StopAllCoroutines();
            StartCoroutine(Exit());
        }

        /// <summary>
        /// Clears targets, restores the animator and tweens the camera back over exitTime, while
        /// the field-of-view blend runs from 1 to 0 over introTime. After exitTime, the HUD, player
        /// control, wrist effect and player camera come back. The trigger areas stay off, and the
        /// start trigger is enabled for the next round.
        /// </summary>
        IEnumerator Exit()
        {
            DestroyClones();
            UIController.Instance.ShowUI(false);
            playerAnimator.runtimeAnimatorController = defaultAC;	
            FixPlayerPosition();
            var cam = GameController.Instance.PlayerCamera.gameObject;
            iTween.MoveTo(cam, iTween.Hash(
                iTweenX.position, cameraStartPosition,
                iTweenX.time, exitTime,
                iTweenX.easeType, iTween.EaseType.easeInOutCubic
                ));

            iTween.RotateTo(cam, iTween.Hash(
                iTweenX.rotation, cameraStartPosition.transform.rotation.eulerAngles, 
                iTweenX.time, exitTime,
                iTweenX.easeType, iTween.EaseType.easeInOutCubic
                ));

            iTween.ValueTo(gameObject, iTween.Hash(
                iTweenX.from, 1f,
                iTweenX.to, 0f,
                iTweenX.time, introTime,
                iTweenX.onUpdate, "UpdateFieldOfView"
            ));

            yield return new WaitForSeconds(exitTime);
            UIController.Instance.ShowHUD();
            UIController.Instance.ShowUI(true);
            StopAllCoroutines();
            SetTriggers(false);
            gameActive = false;
            
            var playerController = GameController.Instance.PlayerController;
            playerController.Resume();
            if (wristEffect != null)
                wristEffect.SetActive(true);
            
            var playercam = PlayerCamera as SPPlayerCamera;
            if (playercam != null)
            {
                playercam.fixedPos = false;
                playercam.enabled = true;
            }

            // The played flag is written and saved only once, and only when saveMinigamePlayed is
            // set; later visits then go through the start trigger in DoInit.
            if (saveMinigamePlayed && !sceneState.GetBool("playedSnowballMinigame"))
            {
                sceneState.SetBool("playedSnowballMinigame", true);
                StateSaveRequest.SaveState(sceneState);
            }

            if (startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>() != null)
                startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = true;
            
            // Listeners receive whether the last round was won; after a loss, won is false.
            Messenger.Broadcast(Messages.ThrowGameEnded, won);
        }

        /// <summary>
        /// Entries are not cleared here; destroyed objects read as null, so getAmountOfClones
        /// counts their slots as free.
        /// </summary>
        private void DestroyClones()
        {
            foreach (var c in clones)
            {
                if (c != null)
                    Destroy(c);
            }
        }

        /// <summary>
        /// Nothing in this class sets startGameAllowed again after DoInit, so further rounds come
        /// through the start trigger.
        /// </summary>
        private void OnInnerTriggerExit()
        {
            startGameAllowed = false;
        }

        /// <summary>
        /// Leaving the outer area also makes the start trigger visible and clickable if it was
        /// hidden.
        /// </summary>
        private void OnOuterTriggerExit()
        {
            startGameAllowed = false;
            if (!startTrigger.activeSelf)
            {
                startTrigger.SetActive(true);
                AddOnClickListener();
            }
        }

        /// <summary>
        /// Enables the start trigger's EventTrigger when one is present; a missing start trigger is
        /// ignored.
        /// </summary>
        private void AddOnClickListener()
        {
            if (startTrigger == null)
                return;
            if (startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>() != null)
                startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = true;
           
        }

        private void SetTriggers(bool value)
        {
            innerTriggerArea.SetActive(value);
            outerTriggerArea.SetActive(value);
        }

        /// <summary>
        /// Makes the start trigger unclickable while this controller is disabled.
        /// </summary>
        void OnDisable()
        {
            if (startTrigger == null)
                return;
            if (startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>() != null)
                startTrigger.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;   
        }

        /// <summary>
        /// Runs on GameController, so a sound plays to its end even after this component stops its
        /// coroutines.
        /// </summary>
        public void PlayRandomSound(AudioClip[] selection, float maxPitchOffset, float volume)
        {
            GameController.Instance.StartCoroutine(DoPlayRandomSound(selection, maxPitchOffset, volume));
        }

        /// <summary>
        /// Each call adds its own AudioSource so sounds can overlap, and registers it with a
        /// SoundEffect created once on first use. Pitch is 1 ± maxPitchOffset: with 0.1, a
        /// Random.value of 0.25 gives 0.95. The source is removed and destroyed after the clip's
        /// length, and an empty or null selection plays nothing.
        /// </summary>
        public IEnumerator DoPlayRandomSound(AudioClip[] selection, float maxPitchOffset, float volume)
        {
            if (selection == null || selection.Length == 0)
                yield break;

            var source = gameObject.AddComponent<AudioSource>();
            if (soundEffect == null)
            {
                soundEffect = gameObject.AddComponent<SoundEffect>();
            }

            soundEffect.AddSource(source);
            var clip = selection[UnityEngine.Random.Range(0, selection.Length)];
            source.clip = clip;
            source.pitch = 1 - maxPitchOffset + (UnityEngine.Random.value*maxPitchOffset*2);
            source.volume = volume;
            source.Play();
            yield return new WaitForSeconds(clip.length);
            source.Stop();
            soundEffect.RemoveSource(source);
            Destroy(source);
        }
    }
}
