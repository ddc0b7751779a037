/*
 * Runs a claw machine round. A pointer click first buys the external game "Knuffel", while an NPC
 * interaction skips the purchase. Start fills a 100-slot list in which about one slot in three
 * holds a random reward and the rest hold None. Each round advances the list index, and Activate
 * reads the slot at that index. The busy flag blocks new rounds from the moment one is accepted
 * until Activate ends, or until the purchase fails. Activate raises the coin, frees the tube's
 * bodies, lowers the camera, plays the claw clips, runs GiveReward when the slot holds a reward,
 * then reverses these steps.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class ArcadiaHendelBehaviour : StoryBaseBehaviour, IPointerClickHandler
{
    /// <summary>
    /// This is the pool that Start draws reward slots from, each entry with equal chance.
    /// </summary>
    public ActorId[] rewards = new ActorId[]
    {
        ActorId.KnuffelBeer,
        ActorId.KnuffelMol,
        ActorId.KnuffelPistache,
        ActorId.KnuffelVanille,
        ActorId.CandyBag,
    };

    public ActorId[] rewardsList;
    public int rewardListIndex;

    public AnimationClip Down, Up;
    public GameObject grijperAnimation;
    public GameObject chuteAnimation;
    public GameObject priceCoin;
    public AnimationClip grijperClip;
    public AnimationClip chuteClip;

    public AnimationClip chuteUp;
    public Transform teddySpawnpoint;

    public Collider handPhysics;

    public AudioClip workingAudio;
    public AudioClip prize;
    public GameObject outOfOrder;

    /// <summary>
    /// The tagged bodies are found once, in Awake. They are copied into a list so later loops do
    /// not query the scene again.
    /// </summary>
    private IEnumerable<Rigidbody> rewardsInTube;

    private static readonly float priceUpDistance = 3f;
    private static readonly float priceUpTime = 1f;
    private static readonly int rewardsListLength = 100;
    private static readonly string decoBearTag = "KinematicToggle";

    private bool busy;

    void Awake()
    {
        rewardsInTube = GameObject.FindGameObjectsWithTag(decoBearTag).Select(go => go.GetComponent<Rigidbody>()).ToList();

        if (handPhysics != null)
            handPhysics.enabled = false;
    }

    void Start()
    {
        if (chuteAnimation != null && chuteClip != null)
        {
            AnimationState state = chuteAnimation.GetComponent<Animation>()[chuteClip.name];
            state.normalizedTime = 0;
            state.enabled = true;

            chuteAnimation.GetComponent<Animation>().Sample();
            state.enabled = false;
        }

        rewardListIndex = 0;

        rewardsList = new ActorId[rewardsListLength];
        for (int i = 0; i < rewardsListLength; i++)
        {
            // The integer Random.Range excludes its maximum, so this yields 0, 1 or 2, giving a
            // one-in-three chance of a reward.
            if (Random.Range(0, 3) == 0)
            {
                rewardsList[i] = rewards[Random.Range(0, rewards.Length)];
            }
            else
            {
                rewardsList[i] = ActorId.None;
            }

        }
    }

    void OnClick()
    {
        // A round is refused while one is running, while the component is disabled, or while any
        // of the three animations is still playing.
        if (busy || !enabled || GetComponent<Animation>() == null || GetComponent<Animation>().isPlaying || chuteAnimation.GetComponent<Animation>().isPlaying
            || grijperAnimation.GetComponent<Animation>().isPlaying)
            return;

        busy = true;
        StartCoroutine(DoStartGame());
    }

    public void OnInteractionNPC()
    {
        if (busy || !enabled || GetComponent<Animation>() == null || GetComponent<Animation>().isPlaying || chuteAnimation.GetComponent<Animation>().isPlaying ||
            grijperAnimation.GetComponent<Animation>().isPlaying)
            return;

        busy = true;
        OnPurchaseResultSuccess();
    }

    IEnumerator DoStartGame()
    {
        // The purchase is polled once per frame until it completes.
        var purchase = Purchase.PurchaseExternalGame("Knuffel");
        while (!purchase.IsCompleted)
            yield return null;
        switch (purchase.Result)
        {
            // On success the profile's coins are refreshed. In both failure branches busy is
            // cleared, so the machine can be used again.
            case PurchaseResult.Success: OnPurchaseResultSuccess(); MonoSingleton<Lornevel.Networking.ProfileMan>.Instance.Profile.UpdateCoins(); break;
            case PurchaseResult.OutOfMoney: PlayerOneliners.SpeakOneliner(OnelinerCatagory.NoMoney, 1, true, false); busy = false; break;
            default: MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage); busy = false; break;
        }
    }

    private void OnPurchaseResultSuccess()
    {
        GetComponent<AudioSource>().clip = workingAudio;
        GetComponent<AudioSource>().Play();

        StartCoroutine(Activate());

        rewardListIndex++;
        // StartCoroutine returns only once Activate reaches its first wait, so Activate later
        // reads the advanced index. For example, index 0 becomes 1, and slot 1 decides the reward.
        // When the index reaches Length - 1 (99), it wraps to 0, so it stays between 0 and 98.
        if (rewardListIndex >= rewardsList.Length - 1)
            rewardListIndex = 0;
    }



    IEnumerator Activate()
    {
        // The coin moves 3 units along z over 1 second. The same move is reversed near the end of
        // the round.
        iTween.MoveBy(priceCoin, new Vector3(0, 0, priceUpDistance), priceUpTime);

        foreach (var rb in rewardsInTube)
        {
            rb.isKinematic = false;
        }

        handPhysics.enabled = true;

        var playerCam = GameController.Instance.PlayerCamera as SPPlayerCamera;
        playerCam.height = 0.4f;

        GetComponent<Animation>().Play(Down.name);
        // The wait lasts as long as the Animation component's default clip.
        yield return new WaitForSeconds(GetComponent<Animation>().clip.length);

        if (grijperAnimation != null && grijperClip != null)
        {
            grijperAnimation.GetComponent<Animation>().PlayQueued(grijperClip.name);
            yield return new WaitForSeconds(grijperClip.length);
        }

        // Yielding the nested coroutine makes the round wait until the reward has been fully
        // handed out.
        if (rewardsList[rewardListIndex] != ActorId.None)
            yield return StartCoroutine(GiveReward());

        iTween.MoveBy(priceCoin, new Vector3(0, 0, -priceUpDistance), priceUpTime);
        yield return new WaitForSeconds(priceUpTime);

        GetComponent<Animation>().Play(Up.name);
        // Put camera back at default height
        playerCam.height = 0.8f;

        // Busy is cleared only here, at the end of the whole round.
        busy = false;
    }

    IEnumerator GiveReward()
    {
        if (chuteAnimation != null && chuteClip != null)
        {
            chuteAnimation.GetComponent<Animation>().PlayQueued(chuteClip.name);
        }

        GetComponent<AudioSource>().PlayOneShot(prize);

        // The wait is 0.8 seconds shorter than the chute clip, so the reward is created before the
        // chute finishes.
        yield return new WaitForSeconds(chuteClip.length - 0.8f);

        ActorId rewardId = rewardsList[rewardListIndex];

        var actorMan = GameController.Story.ActorMan;
        var actor = actorMan.FindActorByObjectId(rewardId);
        // The reward actor is duplicated as a CollectibleItem at the spawn point, named in the
        // Arcadia scene. The loop then waits frame by frame until its instance exists.
        var clone = actorMan.CreateDuplicate(actor.Id, typeof(CollectibleItem).ToString(), teddySpawnpoint.name, GlobalNames.ArcadiaSceneName);

        clone.Init(GlobalNames.ArcadiaSceneName);
        while (clone.ActorInstance == null)
            yield return null;
        // Once the instance exists, its current scene is cleared and it gets a Rigidbody so it
        // falls under physics.
        clone.State.CurrentScene = string.Empty;
        clone.ActorInstance.AddComponent<Rigidbody>();

        // Pistache belongs to both checks, so it triggers both actions.
        if (rewardId == ActorId.KnuffelPistache)
            Actions.PressedButtonAction("ClawPistache");
        if (rewardId == ActorId.KnuffelBeer || rewardId == ActorId.KnuffelMol || rewardId == ActorId.KnuffelPistache || rewardId == ActorId.KnuffelVanille)
            Actions.PressedButtonAction("ClawTeddy");

        yield return new WaitForSeconds(1f);

        if (chuteUp != null)
        {
            chuteAnimation.GetComponent<Animation>().Play(chuteUp.name);
        }
    }

    /// <summary>
    /// Overwrites one slot so that a chosen reward comes out when the index reaches it. The list is
    /// created in Start, and the index is not range-checked.
    /// </summary>
    public override void ScheduleRewardAtIndex(ActorId reward, int index)
    {
        rewardsList[index] = reward;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
}
