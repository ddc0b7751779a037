/*
 * Runs a clickable assembly line for robot dogs. StartAssemblyLine spawns a copy of the current
 * dog at the conveyor start, then tweens the current dog along the belt. When that move ends,
 * iTween calls SetReady, which lights up the lever for clicking. A click starts StartAnimSequence:
 * the dog is assembled, walks around and breaks down. Then goDogRoot and goDog switch to the
 * spawned copy and the line restarts. Assembling and the belt's playing state keep clicks out
 * while a dog is being assembled or carried in.
 */
using UnityEngine;
using System.Collections;

public class QAssemblyroomBehaviour : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler {

    public GameObject goBand;
    public AnimationClip animBand;

    public GameObject goDogRoot;
    public GameObject goDog;
    public AnimationClip animDogAssembly;
    public AnimationClip animDogMoving;
    public AnimationClip animDogDestroyed;

    public GameObject pSparks;
    public GameObject pSparksMachines;

    private GameObject goDogInstance;

    public GameObject goRobo1;
    public GameObject goRobo2;
    public AnimationClip animRobo1;
    public AnimationClip animRobo2;

    public GameObject goPBeam;
    public GameObject goPCurly;
    public GameObject goPBeamBig;
    public GameObject goPCurlyBig;

    public AnimationClip animLeverDown;
    public AnimationClip animLeverUp;

    //audio
    public AudioSource assemblyAudioSource;
    /// <summary>
    /// Start overwrites this with the SoundEffect component found on the assembly audio source's
    /// object.
    /// </summary>
    public SoundEffect assemblySoundEffect;
    public AudioClip assemblyAudio;
    public AudioClip conveyorAudio;
    public AudioClip dogStart;
    public AudioClip dogMove;
    public AudioClip dogDestroy;
    public AudioClip leverUp;

    /// <summary>
    /// True from an accepted click until the dog breaks down, so a second click cannot restart the
    /// sequence midway.
    /// </summary>
    private bool Assembling;
    /// <summary>
    /// Set in SetReady and never cleared here. After the first dog arrives, the belt's playing
    /// state is what blocks clicks while later dogs are carried in.
    /// </summary>
    private bool ready;
    /// <summary>
    /// Static, so it counts live instances across the session; only the first one alive
    /// starts the line.
    /// </summary>
    static int dogAmount;

    void Start() {

        // The highlight stays off until SetReady, while the lever cannot be clicked.
        gameObject.GetComponent<ActorHighlight>().enabled = false;

        assemblySoundEffect = assemblyAudioSource.gameObject.GetComponent<SoundEffect>();
        // Linear rolloff from full volume at the source down to silence at 10 units.
        assemblyAudioSource.rolloffMode = AudioRolloffMode.Linear;
        assemblyAudioSource.minDistance = 0.0f;
        assemblyAudioSource.maxDistance = 10.0f;

        dogAmount++;
        // Later instances find dogAmount above 1 while another is alive, so the line is not
        // started again from here.
        if(dogAmount == 1) StartAssemblyLine();

        GetComponent<Animation>().Play(animLeverDown.name);
    }

    void OnDestroy() {
        // Once every earlier instance is destroyed, the next one to start finds the count back at
        // 1 and starts the line.
        dogAmount--;
    }

    void StartAssemblyLine() {
        //play audio
        assemblyAudioSource.clip = conveyorAudio;
        assemblyAudioSource.loop = true;
        assemblySoundEffect.SetLocalVolume(0.3f,assemblyAudioSource);
        assemblyAudioSource.Play();

        pSparksMachines.GetComponent<ParticleSystem>().Stop();
        // This copy stays at the conveyor start while the current root moves off. It becomes the
        // next dog at the end of StartAnimSequence.
        goDogInstance = (GameObject)Instantiate(goDogRoot, goDogRoot.transform.position, goDogRoot.transform.rotation);

        goBand.GetComponent<Animation>().Play(animBand.name);
        // A speed of -1 plays the belt clip backwards. OnClick refuses clicks while it plays,
        // until SetReady stops it.
        goBand.GetComponent<Animation>()[animBand.name].speed = -1.0f;

        // Moves the dog 5.8 local units along Z over 12 seconds at constant speed, then calls
        // SetReady on this object.
        iTween.MoveBy(goDogRoot, iTween.Hash("amount", new Vector3(0.0f, 0.0f, 5.8f), "islocal", true, "time", 12.0f, "easetype", "linear", "oncompletetarget", gameObject, "oncomplete", "SetReady"));

        // Movement and wandering stay off while riding the belt. StartAnimSequence turns them back
        // on after assembly.
        goDogRoot.GetComponent<CharacterController>().enabled = false;

        goDogRoot.GetComponent<NPCController>().enabled = false;
        goDogRoot.GetComponent<WalkRandomAstar>().enabled = false;
    }

    void SetReady() {

        ready = true;
        goBand.GetComponent<Animation>().Stop(animBand.name);

        //play audio
        assemblyAudioSource.Stop();
        assemblyAudioSource.clip = leverUp;
        assemblyAudioSource.loop = false;
        assemblyAudioSource.Play();
        GetComponent<Animation>().Play(animLeverUp.name);

        gameObject.GetComponent<ActorHighlight>().enabled = true;
    }

    void OnClick() {

        // A click counts only when the belt has stopped, no assembly is running, the first dog has
        // arrived and this component is enabled.
        if (!goBand.GetComponent<Animation>().isPlaying && !Assembling && ready && enabled) {
            Assembling = true;
            gameObject.GetComponent<ActorHighlight>().enabled = false;
            StartCoroutine("StartAnimSequence");
            GetComponent<Animation>().Play(animLeverDown.name);
        }
    }

    public IEnumerator StartAnimSequence() {

        //play audio
        assemblyAudioSource.Stop();
        assemblySoundEffect.SetLocalVolume(0.3f,assemblyAudioSource);
        assemblyAudioSource.clip = assemblyAudio;
        assemblyAudioSource.loop = false;
        assemblyAudioSource.Play();

        goBand.GetComponent<Animation>().Stop(animBand.name);

        goDog.GetComponent<Animation>().Play(animDogAssembly.name);

        goRobo1.GetComponent<Animation>().CrossFade(animRobo1.name);
        goRobo2.GetComponent<Animation>().CrossFade(animRobo2.name);

        goPBeam.gameObject.SetActive(true);
        goPCurly.gameObject.SetActive(true);
        goPBeamBig.gameObject.SetActive(true);
        goPCurlyBig.gameObject.SetActive(true);

        // Simulating one second before Play makes the sparks appear already running rather than
        // starting from none.
        pSparksMachines.GetComponent<ParticleSystem>().Simulate(1.0f);
        pSparksMachines.GetComponent<ParticleSystem>().Play();

        // Waits as long as goRobo2's default clip before releasing the dog.
        yield return new WaitForSeconds(goRobo2.GetComponent<Animation>().clip.length);

        goDogRoot.GetComponent<CharacterController>().enabled = true;
        goDogRoot.GetComponent<NPCController>().enabled = true;
        goDogRoot.GetComponent<WalkRandomAstar>().enabled = true;

        goDog.GetComponent<Animation>().Play(animDogMoving.name);

        //play audio
        goDogRoot.GetComponent<AudioSource>().clip = dogStart;
        goDogRoot.GetComponent<AudioSource>().loop = false;
        goDogRoot.GetComponent<AudioSource>().Play();

        pSparksMachines.GetComponent<ParticleSystem>().Stop();

        goPBeam.gameObject.SetActive(false);
        goPCurly.gameObject.SetActive(false);
        goPBeamBig.gameObject.SetActive(false);
        goPCurlyBig.gameObject.SetActive(false);

        // The dog's start sound plays once, then the move sound loops until the breakdown.
        yield return new WaitForSeconds(dogStart.length);
        goDogRoot.GetComponent<AudioSource>().clip = dogMove;
        goDogRoot.GetComponent<AudioSource>().loop = true;
        goDogRoot.GetComponent<AudioSource>().Play();

        // The dog walks for a random 2 to 5 seconds before breaking down.
        yield return new WaitForSeconds(Random.Range(2.0f, 5.0f));

        goDog.GetComponent<Animation>().Play(animDogDestroyed.name);

        goDogRoot.GetComponent<WalkRandomAstar>().enabled = false;
        goDogRoot.GetComponent<NPCController>().enabled = false;


        //play audio
        goDogRoot.GetComponent<AudioSource>().clip = dogDestroy;
        goDogRoot.GetComponent<AudioSource>().loop = false;
        goDogRoot.GetComponent<AudioSource>().Play();

        Assembling = false;
        goDogRoot.GetComponent<CharacterController>().enabled = false;

        // The broken dog stays where it stopped. Its root is no longer referenced, and the next
        // dog becomes the one StartAssemblyLine moves. The copy must have a child named Q_dog, or
        // Find returns null and this line throws.
        goDogRoot = goDogInstance;
        goDog = goDogInstance.transform.Find("Q_dog").gameObject;

        StartAssemblyLine();
    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Marks the event as used after the click is handled.
        OnClick();
        eventData.Use();
    }

}
