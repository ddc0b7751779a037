/*
 * Plays a scripted cutscene: it waits until story state and scene voice lines are loaded, clones
 * the player avatar at set transforms, prepares localized speech balloons and starts the camera
 * animation. Callers then step it with TriggerNextBalloon, TriggerNextParticleSystem and
 * OnSoundCue. Each balloon scales in, plays the voice line for its key, then scales out and is
 * hidden through an iTween completion callback. LateUpdate keeps every active balloon over its
 * world anchor. currentID holds the index of the last balloon shown, and loopingBalloons can make
 * a balloon repeat before the sequence advances.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Lornevel;
using UnityEngine.UI;
using Lornevel.Networking;
using Lornevel.Loca;
using Lornevel.UI;


public class CutsceneController : MonoBehaviour {

    public float BalloonInTime = 1.0f;
    public float BalloonOutTime = 0.5f;
    public float PlayerOutlineWidth = 0.02f;

    public GameObject AvatarObject;
    public Transform[] AvatarTransforms;
    public AudioClip[] Bruitage;

    public RuntimeAnimatorController animationController;

    public AnimationClip CameraAnimation;

    public CutsceneBalloon[] balloons;
    public LoopingCutsceneBalloon[] loopingBalloons;
    public Camera cutsceneCamera;

    public ParticleSystem[] particles;

    private AudioSource soundEffectsSource;

    /// <summary>
    /// -1 means no balloon has been shown yet, so the first TriggerNextBalloon call shows index 0.
    /// </summary>
    private int currentID = -1;
    private int currentParticlesystem = -1;
    /// <summary>
    /// Used by LateUpdate as the overlay height; the width is this value times the screen aspect
    /// ratio.
    /// </summary>
    private const float factor = 576;

    private bool FoundMatch;

    /// <summary>
    /// Scales captured at Start and reapplied each time a balloon is shown, because ExitBalloon
    /// leaves a balloon shrunk to 0.001.
    /// </summary>
    private Vector3[] balloonScales;


    public IEnumerator Start() {
        // Captured first, before any tween has changed the balloons' scale.
        balloonScales = balloons.Select(b => b.balloonObject.transform.localScale).ToArray();
        this.soundEffectsSource = this.gameObject.AddComponent<AudioSource>();
        this.soundEffectsSource.loop = false;
        this.soundEffectsSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume;

        // Polls once per frame until both the story state and this scene's voice lines report
        // loaded.
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.SoundBundleMan.AreCurrentSceneOnelinersLoaded) {
            yield return null;
        }

        yield return StartCoroutine(MonoSingleton<GameController>.Instance.PlayerCreator.LoadActiveConfig(true));
        AvatarObject = MonoSingleton<GameController>.Instance.PlayerCreator.CreatePlayerModel();
        // DestroyImmediate removes the component at once, so the clones made in SpawnAvatar below
        // are copied without it.
        DestroyImmediate(AvatarObject.GetComponent<CharacterController>());
        AvatarObject.transform.parent = transform; 

        AvatarObject.GetComponent<Animator>().runtimeAnimatorController = animationController;

        // Swaps every material whose shader name contains "Edge" for the outline shader on the
        // template avatar, before it is cloned.
        for (int j = 0; j < AvatarObject.GetComponentsInChildren<Renderer>().Length; j++) {
            Renderer render = AvatarObject.GetComponentsInChildren<Renderer>()[j];
            for (int i = 0; i < render.materials.Length; i++) {
                Material mat = render.materials[i];
                if (mat.shader.name.Contains("Edge")) {
                    mat.shader = Shader.Find("Lornevel/Unlit-Main-Outline");
                }

            }
        }

        Destroy(AvatarObject.GetComponent<TextureSwapAnimatorBlinking>());
        // Only the first SkinnedMeshRenderer found gets the outline width.
        Material[] materials = AvatarObject.GetComponentInChildren<SkinnedMeshRenderer>().materials;
        foreach (Material m in materials) {
            m.SetFloat("_Outline", PlayerOutlineWidth);
        }

        // The first transform's clone gets animator trigger "1", the second "2", and so on.
        int counter = 1;
        foreach (Transform avatarTrans in AvatarTransforms) {
            SpawnAvatar(avatarTrans, counter);
            counter++;
        }

        foreach (CutsceneBalloon balloon in balloons) {
            foreach (Text text in balloon.balloonObject.GetComponentsInChildren<Text>(true)) {
                string localizedText = TextLocalization.Get(balloon.key);
                // Both placeholders become the profile username; a key that localizes to an empty
                // string shows a fallback message instead.
                text.text = localizedText.Replace("%speurder%", MonoSingleton<ProfileMan>.Instance.Profile.Username).Replace("%naam%", MonoSingleton<ProfileMan>.Instance.Profile.Username);
                if (localizedText == string.Empty) {
                    text.text = "localization key not found!";
                }
            }
            // Balloons stay hidden until TriggerBalloon shows them.
            balloon.balloonObject.SetActive(false);
        }

        // Replacing null with an empty array lets TriggerNextBalloon call Any() without a null
        // check.
        if (loopingBalloons == null) {
            loopingBalloons = Enumerable.Empty<LoopingCutsceneBalloon>().ToArray();
        }

        foreach (LoopingCutsceneBalloon balloon in loopingBalloons) {
            balloon.nroftimeslooped = 0;
        }

        // The template avatar stays hidden; only the clones from SpawnAvatar appear.
        AvatarObject.SetActive(false);

        // Needs an Animation component on this object whenever a camera clip is set.
        if (CameraAnimation != null) {
            GetComponent<Animation>().Play(CameraAnimation.name, PlayMode.StopAll);
        }


    }

    void LateUpdate() {
        foreach (CutsceneBalloon balloon in balloons) {
            if (balloon.balloonObject.activeInHierarchy) {
                // Converts the anchor's viewport point to canvas units centred on the middle of
                // the screen. Example at 1920x1080: the canvas is 1024x576, so viewport (0.75,
                // 0.5) gives x = 768 - 512 = 256 and y = 288 - 288 = 0.
                float aspectRatio = (float)Screen.width / (float)Screen.height;
                Vector3 overlayCanvas = new Vector3(aspectRatio * factor, factor, 0);

                Vector3 screenPosition = cutsceneCamera.WorldToViewportPoint(balloon.cutscenePosition.position);

                screenPosition.x *= overlayCanvas.x;
                screenPosition.x -= overlayCanvas.x / 2;
                screenPosition.y *= overlayCanvas.y;
                screenPosition.y -= overlayCanvas.y / 2;

                balloon.balloonObject.transform.localPosition = screenPosition;

            }

        }

    }


    /// <summary>
    /// Without looping entries, each call advances to the next balloon and stops after the last
    /// one. With looping entries, it first looks for an entry whose 1-based BalloonNr matches the
    /// current balloon and that has loops left, and replays that balloon instead of advancing.
    /// </summary>
    public void TriggerNextBalloon() {
        if (!loopingBalloons.Any()) {
            if (currentID < balloons.Length - 1) {
                StartCoroutine(TriggerBalloon(++currentID));
            }
        } else {
            if (loopingBalloons.Any()) {
                FoundMatch = false;
                for (int i = 0; i < loopingBalloons.Count(); i++) {
                    // Example: BalloonNr 3 with NrOfLoops 2 makes two calls in a row replay index
                    // 2; the third call advances to index 3. A match on the last balloon counts a
                    // loop but shows nothing.
                    if (loopingBalloons[i].BalloonNr - 1 == currentID && loopingBalloons[i].nroftimeslooped < loopingBalloons[i].NrOfLoops) {
                        FoundMatch = true;
                        if (currentID < balloons.Length - 1) {
                            StartCoroutine(TriggerBalloon(currentID));
                        }
                        loopingBalloons[i].nroftimeslooped++;
                        break;
                    }

                    if (i == loopingBalloons.Count() - 1){
                        FoundMatch = false;
                    }
                }
                // With no loop left for the current balloon, this falls back to the plain advance.
                if (!FoundMatch) {
                    if(currentID < balloons.Length - 1) {
                            StartCoroutine(TriggerBalloon(++currentID));
                    }
                }
            }

        }
    }

    /// <summary>
    /// Plays the particle systems in array order, one per call and each only once, after setting
    /// its renderer's sorting layer and order.
    /// </summary>
    public void TriggerNextParticleSystem() {
        if (particles.Length > 0 && currentParticlesystem < particles.Length - 1) {
            currentParticlesystem++;

            particles[currentParticlesystem].GetComponent<Renderer>().sortingLayerName = "border";
            particles[currentParticlesystem].GetComponent<Renderer>().sortingOrder = 10;

            particles[currentParticlesystem].Play();

        }
    }

    /// <summary>
    /// Looks up a clip by its name; a name not found in Bruitage plays nothing.
    /// </summary>
    public void OnSoundCue(string audioclip) {
        AudioClip audioClip = Bruitage.FirstOrDefault(e => e.name == audioclip);
        if (audioClip) {
            this.soundEffectsSource.PlayOneShot(audioClip);
        }
    }

    /// <summary>
    /// Restores the stored scale and then tweens up to it from a tiny size with an elastic ease.
    /// </summary>
    private IEnumerator TriggerBalloon(int ID) {
        GameObject balloon = balloons[ID].balloonObject;
        balloon.SetActive(true);
        balloon.transform.localScale = balloonScales[ID];

        iTween.ScaleFrom(balloon, iTween.Hash(iTweenX.time, BalloonInTime,
            iTweenX.scale, Vector3.one * 0.001f,
            iTweenX.easeType, iTween.EaseType.easeOutElastic));

        string key = balloons[ID].key;

        AudioClip audioClip;
        if (MonoSingleton<GameController>.Instance.PlayerCreator.IsMale) {
            audioClip = GameController.Story.SoundBundleMan.GetOneliner(key);
        }
        else {
            // Female players get the key with "Male" replaced, e.g. "Intro_Male_01" becomes
            // "Intro_Female_01"; a key without "Male" is used unchanged.
            string femaleKey = key.Replace("Male", "Female");
            audioClip = GameController.Story.SoundBundleMan.GetOneliner(femaleKey);
        }

        // Each call adds a new AudioSource, so voice lines from overlapping balloons can play at
        // the same time.
        AudioSource onelinerSource = this.gameObject.AddComponent<AudioSource>();
        onelinerSource.loop = false;
        onelinerSource.volume = MonoSingleton<GameController>.Instance.VoicesVolume;

        if (audioClip != null) {
            // Keeps requesting the audio data until loading ends in either success or failure.
            while (audioClip.loadState != AudioDataLoadState.Loaded && audioClip.loadState != AudioDataLoadState.Failed) {
                yield return audioClip.LoadAudioData();
            }

            // If loading failed, the balloon exits at once without waiting.
            if (audioClip.loadState == AudioDataLoadState.Loaded) {
                onelinerSource.clip = audioClip;
                onelinerSource.Play();
                yield return new WaitForSeconds(audioClip.length);
            }
            ExitBalloon(ID);

        }
        else {
            // With no voice line found, the balloon stays up for a fixed second.
            yield return new WaitForSeconds(1.0f);
            ExitBalloon(ID);
        }
    }

    private void ExitCurrentBalloon() {
    }

    /// <summary>
    /// Shrinks the balloon to 0.001, then iTween calls ToggleBalloon with this ID on this object,
    /// which hides it.
    /// </summary>
    private void ExitBalloon(int ID) {
        GameObject balloon = balloons[ID].balloonObject;
        iTween.ScaleTo(balloon, iTween.Hash(
            iTweenX.time, BalloonOutTime,
            iTweenX.scale, Vector3.one * 0.001f,
            iTweenX.easeType, iTween.EaseType.easeOutCubic,
            iTweenX.onComplete, "ToggleBalloon",
            iTweenX.onCompleteParams, ID,
            iTweenX.onCompleteTarget, this.gameObject
        ));
    }

    private void ToggleBalloon(int ID) {
        // Flips the active state, which after ExitBalloon hides the balloon.
        balloons[ID].balloonObject.SetActive(!balloons[ID].balloonObject.activeInHierarchy);
    }

    /// <summary>
    /// Copies the local transform values; with no parent the clone stays at the root, where local
    /// values are world values.
    /// </summary>
    private void SpawnAvatar(Transform trans, int AnimatorID) {
        GameObject avatar = Instantiate(AvatarObject) as GameObject;

        if (trans.parent != null) {
            avatar.transform.parent = trans.parent;
        }

        avatar.GetComponent<Animator>().SetTrigger(AnimatorID.ToString());
        avatar.transform.localRotation = trans.localRotation;
        avatar.transform.localPosition = trans.localPosition;
        avatar.transform.localScale = trans.localScale;
    }

    private void OnCutsceneEnded() {

        // Broadcasts GameEnded with ReportToAPI false.
        GameParams gameParams = ScriptableObject.CreateInstance<GameParams>();
        gameParams.ReportToAPI = false;

        Messenger.Broadcast<GameParams>(Messages.GameEnded, gameParams);

    }

    private void FadeOutMainAudio() {
        // Stops the scene music at once through MusicMan.
        MonoSingleton<GameController>.Instance.MusicMan.StopMusic();
    }

}
