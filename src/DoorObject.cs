/*
 * A clickable door that switches between open and closed, queuing the matching animation and
 * sound. Each click flips activated; UpdateActivated then updates the linked object and, on
 * opening, walks the player to the collider's centre. When both scene and targetSpawnPoint are
 * set, the collider becomes a trigger, and the player's first contact while the door is open loads
 * that scene once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Collider))]
public class DoorObject: MonoBehaviour, IPointerClickHandler {
    public GameObject disableZone;
    public GameObject activateWhenOpen;
    public GameObject AnimationObject;
    public AnimationClip AnimationOpen;
    public AnimationClip AnimationClose;

    public string scene;
    public string targetSpawnPoint;

    public AudioClip[] openSounds;
    public AudioClip closeSound;

    private Vector3 walkToPoint;

    private bool activated = false;

    bool sceneLoadTriggered;

    private bool IsSceneLoader {
        // Both strings must be non-empty for the door to load a scene.
        get { return !string.IsNullOrEmpty(scene) && !string.IsNullOrEmpty(targetSpawnPoint); }
    }

    private AudioSource mySource;

    // Use this for initialization
    void Start () {
        UpdateActivated();

        // The walk target is taken once here; later collider movement does not change it.
        walkToPoint = GetComponent<Collider>().bounds.center;

        mySource = gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<SoundEffect>();
    }

    void UpdateActivated() {
        if (IsSceneLoader) {
            GetComponent<Collider>().isTrigger = true;
        }

        if (activateWhenOpen != null) {
            // The linked object is active only while the door is open.
            activateWhenOpen.SetActive(activated);    
        }

        if (activated) {
            // Opening the door, including its open state at Start, walks the player to the door.
            Lornevel.MonoSingleton<GameController>.Instance.PlayerController.WalkTo(walkToPoint);
        }
    }

    void OnClick() {
        if (Lornevel.MonoSingleton<GameController>.Instance.PlayerController.Suspended)
            return;

        if (disableZone != null && Lornevel.MonoSingleton<GameController>.Instance.HasPlayer) {
            Transform playerTransform = Lornevel.MonoSingleton<GameController>.Instance.Player.transform;
            // Clicks are ignored while the player stands inside disableZone's bounds.
            if (disableZone.GetComponent<Collider>().bounds.Contains(playerTransform.position)) {
                return;
            }
        }


        // activated still holds the state before this click, so a closed door plays the open clip
        // and an open door plays the close clip.
        if (!activated && AnimationObject != null && AnimationOpen != null) {
            AnimationObject.GetComponent<Animation>().PlayQueued(AnimationOpen.name);

            if (openSounds != null && openSounds.Length > 0) {
                // The integer Random.Range excludes its upper bound, so any entry of openSounds
                // can be picked.
                PlaySound(openSounds[Random.Range(0, openSounds.Length)]);
            }
        } else if (activated && AnimationObject != null && AnimationClose != null) {
            AnimationObject.GetComponent<Animation>().PlayQueued(AnimationClose.name);

            if (closeSound != null) {
                PlaySound(closeSound);
            }
        }

        activated = !activated;

        UpdateActivated();
    }

    void OnTriggerEnter(Collider other) {
        if (!sceneLoadTriggered &&
            activated && IsSceneLoader &&
            other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player && GetComponent<Collider>().enabled) {
            // Disabling the collider and setting the flag make sure the scene load starts only
            // once.
            GetComponent<Collider>().enabled = false;
            sceneLoadTriggered = true;

            Lornevel.MonoSingleton<GameController>.Instance.LoadScene(scene, targetSpawnPoint);
        }
    }

    void OnTriggerStay(Collider other) {
        // Rechecking on every stay lets a player already inside the trigger load the scene as soon
        // as the door opens.
        OnTriggerEnter(other);
    }

    void PlaySound(AudioClip clip) {
        if (clip == null)
            return;

        // Stopping first means a new sound replaces the one playing instead of overlapping it.
        this.mySource.Stop();
        this.mySource.clip = clip;
        this.mySource.Play();
    }

    public void OnPointerClick(PointerEventData eventData) {
        OnClick();
        eventData.Use();
    }
}
