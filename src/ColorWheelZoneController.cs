/*
 * Runs a colour-mixing minigame: clicking the zone within interactionDistance walks the player to
 * a spot, flies the camera to a fixed view and makes three wheel buckets clickable. ChooseColor,
 * called with one of the primary constants, tints that wheel segment and its particles and raises
 * a flag that a per-colour timer clears after resetTime. Each choice and each reset starts
 * ChangeWaterColor, which after fadeTime mixes the active flags into one colour, tweens the water
 * to it and, while that colour's slot is free, spawns a collectible bucket actor at its spawn
 * point. A slot stays taken in bucketArray until OnClickBucket frees it by name. Escape or the HUD
 * exit hands the camera and controls back to the player.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel.Story;
using Lornevel;
using UnityEngine;
using System.Linq;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Collider))]
public class ColorWheelZoneController : MonoBehaviour, IPointerClickHandler
{
    //Colors
    private static readonly Color redColor = new Color(1, 0, 0, 0);
    /// <summary>
    /// Like redColor, every constant here has alpha 0; ChooseColor matches only by exact Equals, so
    /// a caller must pass these same values, alpha included.
    /// </summary>
    private static readonly Color yellowColor = new Color(1, 1, 0, 0);
    private static readonly Color blueColor = new Color(0, 0, 1, 0);

    private static readonly Color orangeColor = new Color(1, 0.4f, 0, 0);
    private static readonly Color purpleColor = new Color(0.5f, 0, 1, 0);
    private static readonly Color greenColor = new Color(0, 0.8f, 0, 0);
    /// <summary>
    /// Result when all three primaries are active.
    /// </summary>
    private static readonly Color brownColor = new Color(0.4f, 0.2f, 0, 0);

    //Bucket actors
    private static List<Actor> actors;
    /// <summary>
    /// Actor object ids looked up in DoInit; actors is static, so every instance shares that list
    /// and the last DoInit to run replaces it.
    /// </summary>
    private static readonly int blueBucketId = 197;
    private static readonly int redBucketId = 198;
    private static readonly int yellowBucketId = 199;
    private static readonly int greenBucketId = 200;
    private static readonly int orangeBucketId = 201;
    private static readonly int purpleBucketId = 202;
    private static readonly int brownBucketId= 203;
    /// <summary>
    /// Slot i holds bucketNames[i] while a bucket of that colour is out, and null otherwise;
    /// ChangeWaterColor spawns only into a null slot and OnClickBucket clears it.
    /// </summary>
    private readonly string[] bucketArray = new string[7];
    /// <summary>
    /// The order blue, red, yellow, green, orange, purple, brown is shared by bucketIds,
    /// bucketNames, bucketArray, actors and spawnPoints, and is the colorNumber used in
    /// ChangeWaterColor; green, for example, is 3.
    /// </summary>
    private static readonly int[] bucketIds = new int[] { blueBucketId, redBucketId, yellowBucketId, greenBucketId, orangeBucketId, purpleBucketId, brownBucketId };
    private static readonly string[] bucketNames = new string[] { "BucketBlue(Clone)", "BucketRed(Clone)", "BucketYellow(Clone)", "BucketGreen(Clone)", "BucketOrange(Clone)", "BucketPurple(Clone)", "BucketBrown(Clone)" };

    //Objects
    private Color particleColor;
    /// <summary>
    /// Set by ChooseColor and cleared by the matching reset coroutine; ChangeWaterColor reads them
    /// to pick the mix.
    /// </summary>
    private bool yellowActive = false;
    private bool redActive = false;
    private bool blueActive = false;
    /// <summary>
    /// Update acts only while gameActive; introActive blocks ExitGame during SetUpGame's camera
    /// flight.
    /// </summary>
    private bool gameActive = false;
    private bool introActive = false;
    private GameObject bucket;

    /// <summary>
    /// Pending reset timer for each primary, kept so a repeat choice can stop it and start a fresh
    /// resetTime countdown.
    /// </summary>
    private Coroutine resetRedRoutine;
    private Coroutine resetYellowRoutine;
    private Coroutine resetBlueRoutine;

    //Color wheel color choice, result color, start color
    private Color choosenColor = new Color(0, 0, 0);
    private Color resultColor = new Color(255, 255, 255);

    private Hashtable fadeHash;

    //Player camera
    private SPPlayerCamera playerCam;
    /// <summary>
    /// Follows the mouse in Update, closing easeValue of the remaining gap each frame.
    /// </summary>
    private Vector3 easedMouse;

    //Variables set in Unity Inspector
    public GameObject water;

    public GameObject colorWheelYellow;
    public GameObject colorWheelRed;
    public GameObject colorWheelBlue;

    public GameObject colorWheelBucketYellow;
    public GameObject colorWheelBucketRed;
    public GameObject colorWheelBucketBlue;

    public GameObject colorWheelParticlesYellow;
    public GameObject colorWheelParticlesRed;
    public GameObject colorWheelParticlesBlue;

    public GameObject playerPosition;
    public GameObject gameCameraPosition;

    /// <summary>
    /// Replaced in DoInit by the water material's colour; the water and the wheel segments return
    /// to it on reset.
    /// </summary>
    public Color startWaterColor;
    public Transform cameraAnchor;
    public Transform cameraStart;

    /// <summary>
    /// Must hold at most seven entries, since DoInit indexes bucketIds by it, and enough that
    /// spawnPoints[colorNumber] and actors[colorNumber] exist for each colour that can spawn, which
    /// is seven for brown.
    /// </summary>
    public GameObject[] spawnPoints;

    /// <summary>
    /// Maps flight progress from 0 to 1 in DoMoveCamera.
    /// </summary>
    public AnimationCurve cameraMoveCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    public float fadeTime = 1.0f;
    public float particleFadeTime = 4.0f;
    public float resetTime = 10.0f;
    /// <summary>
    /// Greatest world distance between zone and player at which OnClick starts the game.
    /// </summary>
    public float interactionDistance = 10.0f;

    /// <summary>
    /// Example: with 0.2, a 100-pixel gap to the mouse closes by 20 pixels in one frame.
    /// </summary>
    private static readonly float easeValue = 0.2f;
    /// <summary>
    /// Seconds the camera flight takes.
    /// </summary>
    private static readonly float introTime = 5f;


    private SPPlayerCamera PlayerCam
    {
        // Cached lazily; the as-cast gives null if the camera is not an SPPlayerCamera, and then
        // the lookup repeats on the next access.
        get { return playerCam ?? (playerCam = GameController.Instance.PlayerCamera as SPPlayerCamera); }
    }

    /// <summary>
    /// Toggles only the colliders, so the three wheel buckets stay visible but can be clicked only
    /// while the game is set up.
    /// </summary>
    void SetColorWheelBuckets(bool isEnabled)
    {
        colorWheelBucketBlue.GetComponent<Collider>().enabled = isEnabled;
        colorWheelBucketRed.GetComponent<Collider>().enabled = isEnabled;
        colorWheelBucketYellow.GetComponent<Collider>().enabled = isEnabled;

    }

    /// <summary>
    /// Starts idle with the wheel buckets unclickable; actor lookups wait for the story in DoInit.
    /// </summary>
    public void Awake()
    {
        yellowActive = false;
        redActive = false;
        blueActive = false;
        gameActive = false;
        introActive = false;
        SetColorWheelBuckets(false);

    }

    private void Start()
    {
        StartCoroutine(DoInit());
    }

    /// <summary>
    /// Polls once per frame until the story state is loaded and actors have started, before looking
    /// any actor up.
    /// </summary>
    IEnumerator DoInit()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted) yield return null;

        // Fills actors in index order, one per spawn point.
        actors = new List<Actor>();
        for (int i = 0; i < spawnPoints.Count(); i++)
        {
            var actor = GameController.Story.ActorMan.FindActorByObjectId(bucketIds[i]);
            actors.Add(actor);
        }

        // Remembers the untinted particle colour, taken from the red emitter; every reset returns
        // its emitter to this one colour.
        particleColor = colorWheelParticlesRed.GetComponent<ParticleSystem>().main.startColor.color;
        startWaterColor = water.GetComponent<MeshRenderer>().material.color;

    }

    void OnClick()
    {
        // Clicks from farther away are ignored.
        if (Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) <= interactionDistance) StartCoroutine(SetUpGame());
    }

    /// <summary>
    /// The zone's collider and player input are switched off before the camera flight so the zone
    /// can't be clicked again, and the exit HUD is offered only once the flight ends.
    /// </summary>
    IEnumerator SetUpGame()
    {
        introActive = true;
        UIController.Instance.ShowUI(false);
        // Expects the zone's collider to be a BoxCollider; Exit re-enables it.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        GameController.Instance.PlayerController.Suspend();
        GameController.Instance.PlayerController.WalkTo(playerPosition.transform.position);
        SetColorWheelBuckets(true);

        // Disables the player camera's own behaviour so DoMoveCamera and UpdateCam can drive its
        // transform.
        PlayerCam.enabled = false;
        yield return DoMoveCamera();
        UIController.Instance.SetHudMode(HudMode.Exitable, ExitGame);
        UIController.Instance.ShowUI(true);

        introActive = false;
        gameActive = true;
    }

    /// <summary>
    /// Blends position and rotation from where the camera was to gameCameraPosition over introTime
    /// seconds, shaped by cameraMoveCurve; the end position goes through Bend again every frame, so
    /// changes to it are followed.
    /// </summary>
    IEnumerator DoMoveCamera()
    {
        var startPos = PlayerCam.transform.position;
        var startRot = PlayerCam.transform.rotation;
        var endRot = gameCameraPosition.transform.rotation;
        var time = 0f;

        while (time < introTime)
        {
            // Example: at 2.5 s of a 5 s flight the curve is read at 0.5, which the default
            // ease-in-out maps to 0.5.
            time += Time.deltaTime;
            var t = cameraMoveCurve.Evaluate(time / introTime);
            var endPos = GameController.Instance.Bend(gameCameraPosition.transform.position);

            PlayerCam.transform.position = Vector3.Lerp(startPos, endPos, t);
            PlayerCam.transform.rotation = Quaternion.Lerp(startRot, endRot, t);
            yield return null;
        }
    }

    void Update()
    {
        // Runs only after the intro and while the HUD is up.
        if(gameActive && UIController.Instance.IsHUDShowing)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ExitGame();
            }
            else if(new Rect(0,0,Screen.width, Screen.height).Contains(Input.mousePosition))
            {
                // Only while the pointer is inside the window; normalized times magnitude is delta
                // itself, so easedMouse moves by delta times easeValue.
                var delta = Input.mousePosition - easedMouse;
                easedMouse += delta.normalized * (delta.magnitude * easeValue);

                // Re-pins the camera to the game view every frame, following any change Bend
                // makes.
                UpdateCam();
            }
        }
    }

    void ExitGame()
    {
        // Ignored during the intro, so Exit cannot run while DoMoveCamera is still flying the
        // camera.
        if(!introActive) StartCoroutine(Exit());
    }

    /// <summary>
    /// Hands the camera back first, then on the next frame restores the normal HUD, player control,
    /// unclickable buckets and the zone's collider.
    /// </summary>
    IEnumerator Exit()
    {
        PlayerCam.fixedPos = false;
        PlayerCam.enabled = true;
        PlayerCam.Apply();

        yield return null; // let the camera really settle before disabling the hud
        UIController.Instance.SetHudMode(HudMode.Normal);
        UIController.Instance.ShowUI(true);
        GameController.Instance.PlayerController.Resume();

        SetColorWheelBuckets(false);
        gameActive = false;
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// The three ifs are independent, but a colour equals at most one primary, and anything else,
    /// mixes included, does nothing. Each branch plays the bucket animation, raises the flag,
    /// tweens that wheel segment, retints its particles, schedules a water update and restarts that
    /// colour's reset timer.
    /// </summary>
    public void ChooseColor(Color color)
    {
        choosenColor = color;

        //Play animations and generate particle effect
        if (choosenColor.Equals(redColor))
        {
            colorWheelBucketRed.GetComponent<Animator>().Play(0);
            redActive = true;
            fadeHash = iTween.Hash("color", redColor, "time", fadeTime);
            iTween.ColorTo(colorWheelRed, fadeHash);
            var main = colorWheelParticlesRed.GetComponent<ParticleSystem>().main;
            // Color.Lerp clamps t to 0..1, so with the default particleFadeTime of 4 the start
            // colour becomes pure red at once; only particles emitted afterwards show it.
            var color1 = Color.Lerp(main.startColor.color, Color.red, particleFadeTime);
            main.startColor = new ParticleSystem.MinMaxGradient(color1);
            StartCoroutine(ChangeWaterColor());
            // Stopping the old timer keeps the colour active for a full resetTime after its latest
            // choice.
            if (resetRedRoutine != null) StopCoroutine(resetRedRoutine);
            resetRedRoutine = StartCoroutine(DoResetRedColor());
        }

        if (choosenColor.Equals(yellowColor))
        {
            colorWheelBucketYellow.GetComponent<Animator>().Play(0);
            yellowActive = true;
            fadeHash = iTween.Hash("color", yellowColor, "time", fadeTime);
            iTween.ColorTo(colorWheelYellow, fadeHash);
            var main = colorWheelParticlesYellow.GetComponent<ParticleSystem>().main;
            var color2 = Color.Lerp(main.startColor.color, Color.yellow, particleFadeTime);
            main.startColor = new ParticleSystem.MinMaxGradient(color2);
            StartCoroutine(ChangeWaterColor());
            if (resetYellowRoutine != null) StopCoroutine(resetYellowRoutine);
            resetYellowRoutine = StartCoroutine(DoResetYellowColor());
        }

        if (choosenColor.Equals(blueColor))
        {
            colorWheelBucketBlue.GetComponent<Animator>().Play(0);
            blueActive = true;
            fadeHash = iTween.Hash("color", blueColor, "time", fadeTime);
            iTween.ColorTo(colorWheelBlue, fadeHash);
            var main = colorWheelParticlesBlue.GetComponent<ParticleSystem>().main;
            var color3 = Color.Lerp(main.startColor.color, Color.blue, particleFadeTime);
            main.startColor = new ParticleSystem.MinMaxGradient(color3);
            StartCoroutine(ChangeWaterColor());
            if (resetBlueRoutine != null) StopCoroutine(resetBlueRoutine);
            resetBlueRoutine = StartCoroutine(DoResetBlueColor());
        }

    }

    /// <summary>
    /// After resetTime clears the flag, fades the red segment to startWaterColor, returns the
    /// particles to particleColor (the Lerp clamps, so a fadeTime of 1 or more gives it exactly)
    /// and recomputes the water.
    /// </summary>
    IEnumerator DoResetRedColor()
    {
        yield return new WaitForSeconds(resetTime);
        redActive = false;
        fadeHash = iTween.Hash("color", startWaterColor, "time", fadeTime);
        iTween.ColorTo(colorWheelRed, fadeHash);
        var main = colorWheelParticlesRed.GetComponent<ParticleSystem>().main;
        var color = Color.Lerp(main.startColor.color, particleColor, fadeTime);
        main.startColor = new ParticleSystem.MinMaxGradient(color);
        StartCoroutine(ChangeWaterColor());
    }

    /// <summary>
    /// Same steps as DoResetRedColor, for yellow.
    /// </summary>
    IEnumerator DoResetYellowColor()
    {
        yield return new WaitForSeconds(resetTime);
        yellowActive = false;
        fadeHash = iTween.Hash("color", startWaterColor, "time", fadeTime);
        iTween.ColorTo(colorWheelYellow, fadeHash);
        var main = colorWheelParticlesYellow.GetComponent<ParticleSystem>().main;
        var color = Color.Lerp(main.startColor.color, particleColor, fadeTime);
        main.startColor = new ParticleSystem.MinMaxGradient(color);
        StartCoroutine(ChangeWaterColor());
    }

    /// <summary>
    /// Same steps as DoResetRedColor, for blue.
    /// </summary>
    IEnumerator DoResetBlueColor()
    {
        yield return new WaitForSeconds(resetTime);
        blueActive = false;
        fadeHash = iTween.Hash("color", startWaterColor, "time", fadeTime);
        iTween.ColorTo(colorWheelBlue, fadeHash);
        var main = colorWheelParticlesBlue.GetComponent<ParticleSystem>().main;
        var color = Color.Lerp(main.startColor.color, particleColor, fadeTime);
        main.startColor = new ParticleSystem.MinMaxGradient(color);
        StartCoroutine(ChangeWaterColor());
    }

    /// <summary>
    /// Several calls can run at once, and each one keeps its own selection state; the latest one
    /// to finish decides the water colour.
    /// </summary>
    IEnumerator ChangeWaterColor()
    {
        var foundColor = false;
        var createActor = false;
        var colorNumber = 0;
        var actorId = string.Empty;

        // The water changes only after the segment's fadeTime tween has run, and the flags are
        // read as they stand then, not when the run started.
        yield return new WaitForSeconds(fadeTime);

        //Select resulting color based on the currently active particle emitters
        if (!foundColor && !redActive && !yellowActive && !blueActive)
        {
            // No primary active: the water returns to its starting colour and nothing spawns.
            resultColor = startWaterColor;
            foundColor = true;
            createActor = false;
        }

        // Checks run from most to fewest primaries, and foundColor skips later ones, so all three
        // give brown, any two give their mix and one gives itself; for example, yellow and blue
        // active give green with colorNumber 3.
        if (!foundColor && redActive && yellowActive && blueActive)
        {
            resultColor = brownColor;
            foundColor = true;
            colorNumber = 6;
            // A bucket spawns only into an empty slot; filling the slot here, before the spawn
            // finishes, keeps an overlapping run from spawning the same colour twice.
            if (bucketArray[colorNumber] == null)
            {
                createActor = true;
                // actors is filled by DoInit, so this lookup depends on DoInit having finished.
                actorId = actors[colorNumber].Id;
                bucketArray[colorNumber] = bucketNames[colorNumber];
            }
        }

        if (!foundColor && yellowActive && blueActive)
        {
            resultColor = greenColor;
            foundColor = true;
            colorNumber = 3;
            if (bucketArray[colorNumber] == null)
            {
                createActor = true;
                actorId = actors[colorNumber].Id;
                bucketArray[colorNumber] = bucketNames[colorNumber];
            }

        }

        if (!foundColor && redActive && yellowActive)
        {
            resultColor = orangeColor;
            foundColor = true;
            colorNumber = 4;
            if (bucketArray[colorNumber] == null)
            {
                createActor = true;
                actorId = actors[colorNumber].Id;
                bucketArray[colorNumber] = bucketNames[colorNumber];
            }

        }

        if (!foundColor && redActive && blueActive)
        {
            resultColor = purpleColor;
            foundColor = true;
            colorNumber = 5;
            if (bucketArray[colorNumber] == null)
            {
                createActor = true;
                actorId = actors[colorNumber].Id;
                bucketArray[colorNumber] = bucketNames[colorNumber];
            }
        }

        if (!foundColor && yellowActive)
        {
            resultColor = yellowColor;
            foundColor = true;
            colorNumber = 2;
            if (bucketArray[colorNumber] == null)
            {
                createActor = true;
                actorId = actors[colorNumber].Id;
                bucketArray[colorNumber] = bucketNames[colorNumber];
            }
        }
        if (!foundColor && blueActive)
        {
            resultColor = blueColor;
            foundColor = true;
            colorNumber = 0;
            if (bucketArray[colorNumber] == null)
            {
                createActor = true;
                actorId = actors[colorNumber].Id;
                bucketArray[colorNumber] = bucketNames[colorNumber];
            }
        }
        if (!foundColor && redActive)
        {
            resultColor = redColor;
            foundColor = true;
            colorNumber = 1;
            if (bucketArray[colorNumber] == null)
            {
                createActor = true;
                actorId = actors[colorNumber].Id;
                bucketArray[colorNumber] = bucketNames[colorNumber];
            }

        }

        if (!foundColor)
        {
            yield break;
        }

        fadeHash = iTween.Hash("color", resultColor, "time", fadeTime);
        iTween.ColorTo(water, fadeHash);

        if (createActor)
        {
            // Duplicates this colour's template actor as a CollectibleItem named after its spawn
            // point in the current scene.
            var bucketActor = GameController.Story.ActorMan.CreateDuplicate(actorId, typeof(CollectibleItem).ToString(), spawnPoints[colorNumber].name, GameController.Instance.CurrentScene);

            if (bucketActor != null)
            {
                // After Init, the loop below waits frame by frame until ActorInstance is assigned
                // before the instance is touched.
                bucketActor.Init(GameController.Instance.CurrentScene);

                while (bucketActor.ActorInstance == null) yield return null;

                // The spawned bucket is moved to its spawn point, given a ColorBucket linked back
                // to this controller, and shaken 0.25 along x for 1.5 s.
                bucket = bucketActor.ActorInstance;
                bucket.transform.position = spawnPoints[colorNumber].transform.position;
                bucket.AddComponent<ColorBucket>();
                bucket.GetComponent<ColorBucket>().controller = this;
                iTween.ShakePosition(bucket.gameObject, iTween.Hash("x", 0.25f, "time", 1.5f));

            }
        }
    }

    /// <summary>
    /// Frees the slot whose stored name equals the clicked object's name, so that colour can spawn
    /// again the next time it is mixed; names not in the array change nothing.
    /// </summary>
    public void OnClickBucket(GameObject go)
    {
        //Remove bucket from array
        var arrayLocation = System.Array.IndexOf(bucketArray, go.name);
        if (arrayLocation >= 0) bucketArray[arrayLocation] = null;
    }

    /// <summary>
    /// Snaps straight to the game view with no easing.
    /// </summary>
    private void UpdateCam()
    {
        PlayerCam.transform.position = GameController.Instance.Bend(gameCameraPosition.transform.position);
        PlayerCam.transform.rotation = gameCameraPosition.transform.rotation;
    }

    /// <summary>
    /// Marks the event as used after handling the click.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
}
