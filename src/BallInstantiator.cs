/*
 * Spawns balls from pools at timed intervals and launches them upward, turns mouse or multi-touch
 * drags into positions for the cutting LeadDestroyer objects, and plays pooled blast effects when
 * something is cut. Start waits for the game manager, fills the pools outside the menu and
 * subscribes to the game start and game over messages. OnGameStarted resets the difficulty and
 * starts the spawning coroutine, which OnGameEnded stops through the shared isInstantiating flag.
 * Update handles input during play, plays the game-over sound once and speeds up spawning every
 * 500 frames. Destroyer and Floor return balls through ballsPool, and Destroyer starts Blast as a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

public class BallInstantiator : MonoBehaviour
{
    /// <summary>
    /// Chooses the input path in Update: true reads every touch, false reads only the left mouse
    /// button and drives the first lead destroyer.
    /// </summary>
    public bool forTouchDevice;                                 // Checks weather game is ready to play in touch device
	
	public Transform ballInstantiator;                          // Ball instantiator is used to detect those position from which balls are throwing
	/// <summary>
	/// Each entry follows at most one finger; touches beyond the list length share the last entry,
	/// and the mouse path uses only entry 0.
	/// </summary>
	public List<LeadDestroyer> leadDestroyers;                  // List of lead destroyers. It is dynamic because of multi touch for throwing

	public Balls balls;                                         // Balls variable deals with ball type and count
	public BallBlastParticles ballBlastParticles;               // Ball blast particles variable deals with ball blast particle type and count
    public ExplosionAnimation explosionAnimation;				//Explosion
	public BrokenHeartParticles BrokenHeartParticles;
	public Sounds sounds;                                       // Sounds

	public AudioClip gameOverSound;                             // Game Over sound

    public float particleLifeTime = 0.5f;                       // Blast particle will be destroyed after this time

    /// <summary>
    /// Read again on every pass of the spawning loop, so the difficulty ramp in Update takes effect
    /// from the next wait.
    /// </summary>
    public float instantiateInterval = 1f;                      // Balls will be instantiated after this interval
    public float upForceMin = 9f;                               // Ball upward force min value
    public float upForceMax = 11f;                              // Ball upward force max value
    /// <summary>
    /// Negated when used, so the sideways part of the launch direction ranges from -minAngle to
    /// maxAngle while the upward part stays 1.
    /// </summary>
    public float minAngle = 0.2f;                               // Negative Angle to move ball to the left
    public float maxAngle = 0.2f;                               // Positive Angle to move ball to the right
    public float rotationSpeed = 10f;                           // Ball rotation speed
    /// <summary>
    /// Measured in screen pixels, since it is compared with touch and mouse positions.
    /// </summary>
    public float swipeDistance = 50f;                           // Distance to detect weather new swipe sound will be played from the last one

	/// <summary>
	/// Public because Destroyer and Floor return cut or fallen balls to this same pool.
	/// </summary>
	public readonly PoolingManager ballsPool = new PoolingManager();                                  // Pool of balls
	
	private readonly PoolingManager _ballBlastParticlesPool = new PoolingManager();                    // Pool of ball blast particles
	private readonly PoolingManager _explosionParticlesPool = new PoolingManager();                    // Pool of explosion particles
	private readonly PoolingManager _brokenHeartParticlesPool = new PoolingManager();
   
    AudioSource swipeAudioSource;                               // Audio Source component's instance that plays swipe sound
    AudioSource blastAudioSource;                               // Audio Source component's instance that plays blast sound
	
	RaycastHit hit;                                             // Ray cast hit
	Camera cam;                                                 // Camera that is used for ray casting
	Ray ray;                                                    // Ray
    /// <summary>
    /// Screen position where the swipe sound last started; shared by all fingers and the mouse.
    /// </summary>
    Vector3 lastSlicePosition;                                  // Last ball cut by mouse or swipe position

    /// <summary>
    /// Kept between touches and frames; when no lead destroyer owns the current finger, the one
    /// chosen for an earlier touch is used.
    /// </summary>
    LeadDestroyer destroyer;                                    // Destroyer that is used for cutting

    bool soundPlayed;
    int difficultyCounter;
    bool isInstantiating;
    /// <summary>
    /// Hold the Inspector values so every new game starts its difficulty from them again.
    /// </summary>
    float initialInterval;
    float initialUpForceMax;

    /// <summary>
    /// The starting values are captured before the wait, so later changes by the difficulty ramp
    /// never replace them. The message listeners are added last, so this component reacts to game
    /// start only once the manager exists.
    /// </summary>
    IEnumerator Start()
    {
        initialInterval = instantiateInterval;
        initialUpForceMax = upForceMax;
        while (TeddieNinjaGameManager.Instance == null) {
            yield return null;
        }

		// Separate sources let PlaySwipe test whether a swipe clip is still playing without blast
		// sounds counting.
		swipeAudioSource = gameObject.AddComponent<AudioSource>();
	    blastAudioSource = gameObject.AddComponent<AudioSource>();
	    gameObject.AddComponent<SoundEffect>();

		if( !TeddieNinjaGameManager.Instance.IsInMenu )
			
        {
	        ballsPool.AddObjects(balls.ballTypes, balls.eachBallCount);
		    _ballBlastParticlesPool.AddObjects(ballBlastParticles.particleType, ballBlastParticles.eachParticleCount);
		    _explosionParticlesPool.AddObjects(explosionAnimation.animationtype, explosionAnimation.eachParticleCount);
			_brokenHeartParticlesPool.AddObjects(BrokenHeartParticles.particleType,BrokenHeartParticles.eachParticleCount);
			
		}
	    // Camera.main may still be null here; Update fetches it again when it is.
	    cam = Camera.main;
        
        Messenger.AddListener(TeddieNinjaMessages.GameStarted, OnGameStarted);
        Messenger.AddListener(TeddieNinjaMessages.GameOver, OnGameEnded);
    }

    void OnGameStarted()
    {
        instantiateInterval = initialInterval;
        upForceMax = initialUpForceMax;
        difficultyCounter = 0;
        StartCoroutine(DoInstantiate());
    }

    void OnGameEnded()
    {
        // The loop checks this flag only after its current wait, so one more ball is spawned when
        // that wait ends.
        isInstantiating = false;
    }

    IEnumerator DoInstantiate()
    {
        isInstantiating = true;
        // The spawn area is read once per game; changes to the instantiator's collider take effect
        // at the next start.
        Bounds positionBounds = ballInstantiator.GetComponent<Collider>().bounds;
        while (isInstantiating) {
		    // The wait comes first, so the first ball of a game appears one interval after the
		    // start.
		    yield return new WaitForSeconds (instantiateInterval);
			// It instantiates balls
            Transform ball = ballsPool.Instantiate(balls.ballTypes[Random.Range(0, balls.ballTypes.Length)]);
		    Rigidbody ballRigidbody = ball.GetComponent<Rigidbody>();
            // Clears any velocity the object still carries, so the impulse below alone sets its
            // flight.
            ballRigidbody.velocity = Vector3.zero;

            // x is random across the collider's width; y and z come from the instantiator's own
            // position.
            ball.position = new Vector3(
                Random.Range(positionBounds.min.x, positionBounds.max.x),
                ballInstantiator.position.y,
                ballInstantiator.position.z
            );
			
            // Example: a direction of (0.1, 1, 0) scaled by a force of 10 gives an impulse of (1,
            // 10, 0), a mostly upward throw drifting right.
            ballRigidbody.AddForce(new Vector3(Random.Range(-minAngle, maxAngle), 1, 0) * Random.Range(upForceMin, upForceMax), ForceMode.Impulse);

            // The integer Random.Range excludes its upper bound, so rnd is -1 or 0; mapping 0 to 1
            // gives a spin to either side with equal odds.
            int rnd = Random.Range(-1, 1);
            if (rnd == 0)
            {
                rnd = 1;
            }
            ballRigidbody.AddTorque(Vector3.forward * rotationSpeed * rnd, ForceMode.Impulse);        // Rotating balls to both sides depending on rnd
        }
    }

    /// <summary>
    /// Runs only once the manager exists. During play it handles input; after game over outside the
    /// menu it plays the game-over sound; then, while spawning is on, it advances the difficulty.
    /// </summary>
    void Update()
    {
		if (TeddieNinjaGameManager.Instance != null ) {
		    if (!TeddieNinjaGameManager.Instance.IsGameOver && !TeddieNinjaGameManager.Instance.IsInMenu) {
                if (forTouchDevice) {
                    // Index i also serves as the slot in leadDestroyers that a newly begun touch
                    // claims.
                    for (int i = 0; i < Input.touchCount; i++) {
                        Touch touch = Input.GetTouch(i);
                        for (int j = 0; j < leadDestroyers.Count; j++) {
                            if (leadDestroyers[j].LastFingerId == touch.fingerId) {
                                destroyer = leadDestroyers[j];
                            }
                        }

                        if (cam == null) {
                            cam = Camera.main;
						}

						ray = cam.ScreenPointToRay (touch.position);

                        // The number of participation in the game depends on count of lead destroyers
                        if (touch.phase == TouchPhase.Began) {
                            // A begun touch claims the slot with its own index; if that slot
                            // already follows this finger, continue skips the move, stationary and
                            // end checks for this touch this frame. A touch beyond the list takes
                            // over the last slot.
                            if (i < leadDestroyers.Count) {
                                if (leadDestroyers[i].LastFingerId == -1 ||
                                    leadDestroyers[i].LastFingerId != touch.fingerId) {
                                    leadDestroyers[i].LastFingerId = touch.fingerId;

                                    // Without a ray hit the slot keeps its old position but still
                                    // shows its trail.
                                    if (Physics.Raycast(ray, out hit, 1000)) {
                                        leadDestroyers[i].Position = new Vector3(hit.point.x, hit.point.y, 0);
                                        leadDestroyers[i].ResetPosition(new Vector3(hit.point.x, hit.point.y, 0));
                                    }
                                    leadDestroyers[i].GetComponent<TrailRenderer>().enabled = true;
                                } else {
                                    continue;
                                }
                            }
                            else {
                                leadDestroyers[leadDestroyers.Count - 1].LastFingerId = touch.fingerId;
                            }
                        }

                        // Dragging activates the destroyer and moves it to the ray hit at z 0; the
                        // swipe sound starts again only after the finger is more than
                        // swipeDistance pixels from where it last started.
                        if (touch.phase == TouchPhase.Moved && destroyer.LastFingerId == touch.fingerId) {
                            if (!destroyer.IsActive) {
								destroyer.Activate ();
							}
                            if (Vector3.Distance(touch.position, lastSlicePosition) > swipeDistance) {
                                PlaySwipe();
                                lastSlicePosition = touch.position;
                            }

							if (Physics.Raycast (ray, out hit, 1000)) {
								destroyer.Position = new Vector3(hit.point.x, hit.point.y, 0);
							}
                        }

                        // A finger held still stops cutting but keeps its slot, so moving again
                        // reactivates it.
                        if (touch.phase == TouchPhase.Stationary && destroyer.LastFingerId == touch.fingerId &&
                            destroyer.IsActive) {
                            destroyer.Deactivate();
                        }

                        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                            // With more touches than slots, the last slot passes to the touch at
                            // index touchCount - 2 instead of being freed; for example 3 slots and
                            // 4 touches hand it to touch 2. Otherwise the slot is cleared to -1,
                            // stopped and its trail hidden.
                            if (destroyer.LastFingerId == touch.fingerId) {
                                // Trying to get fingerId of another touch if exist
                                if (Input.touchCount > leadDestroyers.Count)
                                {
                                    leadDestroyers[leadDestroyers.Count - 1].LastFingerId = Input.GetTouch(Input.touchCount - 2).fingerId;
                                }
                                else
                                {
                                    destroyer.LastFingerId = -1;
                                    destroyer.Deactivate();
                                    destroyer.GetComponent<TrailRenderer>().enabled = false;
                                }
                            }
                        }
                    }
                }else {
                    if (cam == null) {
                        cam = Camera.main;
                    }

                    ray = cam.ScreenPointToRay (Input.mousePosition);

                    // Pressing starts the first lead destroyer at the hit point, holding moves it
                    // and plays swipe sounds as for touch, and releasing stops it and hides its
                    // trail.
                    if (Input.GetMouseButtonDown(0)) {
                        leadDestroyers[0].Activate();
                        if (Physics.Raycast(ray, out hit, 1000)) {
                            leadDestroyers[0].ResetPosition(new Vector3(hit.point.x, hit.point.y, 0));
                        }
                        
                        leadDestroyers[0].GetComponent<TrailRenderer>().enabled = true;
                    }

                    if (Input.GetMouseButton(0)) {
                        if (Vector3.Distance(Input.mousePosition, lastSlicePosition) > swipeDistance) {
                            PlaySwipe();
                            lastSlicePosition = Input.mousePosition;
                        }

						if (Physics.Raycast (ray, out hit, 1000)) {
							leadDestroyers[0].Position = new Vector3(hit.point.x, hit.point.y, 0);
						}
					}

                    if (Input.GetMouseButtonUp(0)) {
                        leadDestroyers[0].GetComponent<TrailRenderer>().enabled = false;
                        leadDestroyers[0].Deactivate();
                    }
                }
            } else if (!TeddieNinjaGameManager.Instance.IsInMenu) {
                // This branch runs every frame after the game ends; soundPlayed keeps the
                // game-over sound to one play.
                if(!soundPlayed) {
                    blastAudioSource.PlayOneShot(gameOverSound, AudioListener.volume);
                    soundPlayed = true;
				}

			}

            if (isInstantiating) {
                // Counts frames, not seconds. With the default 1 second, the first pass (counter
                // 0) gives 0.9 and a top force of 11.2, then every 500 frames another 0.1 comes
                // off and 0.2 goes on, until the interval is about 0.1.
                if (difficultyCounter % 500 == 0 && instantiateInterval > 0.1f) {
                    instantiateInterval -= 0.1f;
                    upForceMax += 0.2f;
                } else if(instantiateInterval <= 0.1f) {
                    difficultyCounter = 0;
                    upForceMax = 11f;
                }
                difficultyCounter++;
            }

		}

	}
	
	/// <summary>
	/// Starts a random swipe clip only when the swipe source is idle, so fast drags do not restart
	/// or stack clips.
	/// </summary>
	public void PlaySwipe() {
		if (!swipeAudioSource.isPlaying) {
			swipeAudioSource.clip = sounds.swipeSounds[Random.Range(0, sounds.swipeSounds.Length)];
			swipeAudioSource.Play();
		}
	}
	
	/// <summary>
	/// A ball blast shows one pooled particle for particleLifeTime; a grenade shows an explosion
	/// for particleLifeTime, then a broken heart at the same spot for one more second. Any other
	/// blastType does nothing, and the effect is picked at random, not matched to the item cut.
	/// </summary>
	public IEnumerator Blast( string blastType, Vector3 objectPosition )
	{
		switch( blastType ) {
		case "ball":
			blastAudioSource.PlayOneShot(sounds.blastSounds[Random.Range(0, sounds.blastSounds.Length)], AudioListener.volume);
			Transform ballBlastParticle = _ballBlastParticlesPool.Instantiate(ballBlastParticles.particleType[Random.Range(0, ballBlastParticles.particleType.Length)]);
			ballBlastParticle.position = objectPosition;
			yield return new WaitForSeconds (particleLifeTime);
			_ballBlastParticlesPool.Destroy(ballBlastParticle.transform);
			
			break;
		case "grenade":
			blastAudioSource.PlayOneShot( sounds.explosionSounds[Random.Range(0, sounds.explosionSounds.Length)], AudioListener.volume );
			Transform particle =  _explosionParticlesPool.Instantiate(explosionAnimation.animationtype[Random.Range(0, explosionAnimation.animationtype.Length)]);
			particle.position = objectPosition;
			yield return new WaitForSeconds (particleLifeTime);
			Transform heartparticle =  _brokenHeartParticlesPool.Instantiate(BrokenHeartParticles.particleType[Random.Range(0, BrokenHeartParticles.particleType.Length)]);
			heartparticle.position = objectPosition;
			_explosionParticlesPool.Destroy(particle.transform);
			yield return new WaitForSeconds (1);
			_brokenHeartParticlesPool.Destroy(heartparticle.transform);
			break;
		}
	}

    /// <summary>
    /// Removing the listeners stops Messenger from calling into this component after it is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        Messenger.RemoveListener(TeddieNinjaMessages.GameStarted, OnGameStarted);
        Messenger.RemoveListener(TeddieNinjaMessages.GameOver, OnGameEnded);
    }
}
