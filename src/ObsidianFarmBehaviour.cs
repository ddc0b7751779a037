/*
 * Lava that the player waters to make obsidian, which is then collected by clicking. SetActive
 * registers a BackpackItemTarget that accepts the watering can. OnItemPicked, invoked from outside
 * this class, checks the can, removes the target, spends one charge, adds both states to the save
 * request and starts the pour. After a delay the pour releases steam and shows the obsidian.
 * Clicking nearby while obsidian is visible adds a new obsidian actor to the backpack, hides the
 * obsidian and recreates the target, so the cycle can repeat.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

public class ObsidianFarmBehaviour : MonoBehaviour, IPointerClickHandler {
    private static readonly float bucketPourDelay = 3f;

    public GameObject wateringCanPrefab;
    public ParticleSystem steamParticles;
    public GameObject obsidian;

    public Transform useItemTarget;
    public AudioClip wateringAudio;

    private GameObject wateringCanInstance;
    private Animation wateringCanAnim;
    private bool wateringLava;

    private BackpackItemTarget target;

    public float interactionDistance = 2f;

    private Actor Actor {
        get {
            return GetComponent<ActorInfo>().Actor;
        }
    }

    private void Start() {
        // An AudioSource must exist because the pour animation plays its clip through
        // GetComponent<AudioSource>.
        if (GetComponent<AudioSource>() == null) {
            gameObject.AddComponent<AudioSource>();
        }

        if (GetComponent<SoundEffect>() == null) {
            gameObject.AddComponent<SoundEffect>();
        }
    }

    public void SetActive() {
        CreateTarget();
    }

    private void CreateTarget() {
        // An existing target is reused, but Init runs again every time.
        if (target == null) {
            target = gameObject.AddComponent<BackpackItemTarget>();
        }

        target.Init(useItemTarget, ActorId.WateringCan);
        // The icon distance comes from ActorInfo, which is separate from the interactionDistance
        // field used to limit clicks.
        target.showIconDistance = GetComponent<ActorInfo>().interactionDistance;
    }

    public void OnClick() {
        if (!obsidian.activeInHierarchy) return;

        // Clicks from farther away than interactionDistance are ignored.
        if (Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position) > interactionDistance)
            return;

        var soa = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Obsidian);
        // A new actor is created from the obsidian actor found by id, and that new actor goes into
        // the backpack.
        soa = GameController.Story.ActorMan.CreateNewActor(soa);
        var ssr = new StateSaveRequest();
        soa.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        // Executing the request saves the backpack change before the obsidian is hidden.
        ssr.Execute();

        obsidian.SetActive(false);
        CreateTarget();
    }

    private void OnItemPicked(ItemPickedParams ipp) {
        // While a pour is running, further item picks are ignored.
        if (wateringLava) return;

        var item = ipp.pickedItem;

        if (item == null) { PlayerOneliners.SpeakOneliner(OnelinerCatagory.HasNoWateringcan, 1f); return; }

        // Charges are stored as a number and cast to int. With zero, the player comments and the
        // target stays in place.
        var charges = (int)item.State.GetNumber("charges");
        if (charges == 0) { PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan, 1f); return; }

        // Removing the target stops the can from being used again until the obsidian is collected
        // and CreateTarget runs.
        Destroy(target);

        item.State.SetNumber("charges", charges - 1);
        Messenger.Broadcast(Messages.ItemUncharged, item);

        ipp.ssr.Add(Actor.State);
        ipp.ssr.Add(item.State);

        StartCoroutine(AnimateWateringLava());
    }

    private IEnumerator AnimateWateringLava() {
        wateringLava = true;

        // The can is created once, placed at this object's origin and reused for later pours.
        if (wateringCanInstance == null) {
            wateringCanInstance = Instantiate(wateringCanPrefab);
            wateringCanInstance.transform.parent = gameObject.transform;
            wateringCanInstance.transform.localPosition = Vector3.zero;
            wateringCanAnim = wateringCanInstance.GetComponentInChildren<Animation>();
        }

        wateringCanInstance.gameObject.SetActive(true);

        GetComponent<AudioSource>().PlayOneShot(wateringAudio);

        // The steam and obsidian appear 3 s after the pour starts.
        yield return new WaitForSeconds(bucketPourDelay);

        GameObject tempSteamParticles = (GameObject)Instantiate(steamParticles.gameObject, steamParticles.transform.position, steamParticles.transform.rotation);
        ParticleSystem pSystem = tempSteamParticles.GetComponent<ParticleSystem>();
        ParticleSystem.MainModule pSystemMain = pSystem.main;

        pSystem.Play();
        // The steam clone is destroyed after its main duration.
        Destroy(tempSteamParticles, pSystemMain.duration);

        obsidian.SetActive(true);

        // The can stays visible until its Animation stops. If it is not playing, the can is hidden
        // at once.
        while (wateringCanAnim.isPlaying) {
            yield return null;
        }

        wateringCanInstance.gameObject.SetActive(false);

        wateringLava = false;
    }

    public void OnPointerClick(PointerEventData eventData) {
        OnClick();
    }
}
