using System.Collections;
using UnityEngine;

/// <summary>
/// Puts fishing rod into place and goes through the batch of fish-related logic.
/// </summary>
public class FishingRodSpot : MonoBehaviour {

  [SerializeField] private GameObject emptySpot;
  [SerializeField] private GameObject spotWithRod;
  [SerializeField] private Animator animator;

  /// <summary>
  /// Seconds range for the fish wait: x is the lower bound and y the upper, so the default waits
  /// somewhere between 15 and 60 seconds.
  /// </summary>
  [SerializeField] private Vector2 randomTimeForFish = new Vector2(15f, 60f);


  /// <summary>
  /// Holds the running wait coroutine. It is reset to null when the coroutine ends, which lets
  /// CheckToStartFish start a new one without ever running two at once.
  /// </summary>
  private Coroutine fishingUpdate;

  /// <summary>
  /// Has the rod item in the backpack.
  /// </summary>
  /// <value>true if there is a rod in the backpack</value>
  private bool HasRod {
    get {
      return this.GetComponent<ActorInfo>().Actor.State.GetBool("hasrod");
    }
  }

  /// <summary>
  /// Has a fish that is visible in the scene and can be collected.
  /// </summary>
  /// <value>true if there is a fish that is ready to be collected.</value>
  /// <exception cref="System.NullReferenceException">If there is no actor was found with ActorInfo script</exception>
  private bool HasFish {
    get {
      return this.GetComponent<ActorInfo>().Actor.State.GetBool("hasFish");
    }

    set {
      this.GetComponent<ActorInfo>().Actor.State.SetBool("hasFish", value);
    }
  }

  /// <summary>
  /// Start the fishing process if rod is present, otherwise disables the spot's collider.
  /// </summary>
  private void CheckToStartFish() {
    // The collider is only on while a rod is present, so the spot can't be interacted with when
    // the rod has been removed.
    this.GetComponent<BoxCollider>().enabled = this.HasRod;
    if (this.HasRod && this.fishingUpdate == null) {
      this.fishingUpdate = this.StartCoroutine(this.FishingUpdate());
    }
  }

  /// <summary>
  /// Shows the rod in the scene and updates it's interactivity to stop/start
  /// fishing process after user adds/removes rod to/from the backpack.
  /// </summary>
  /// <param name="show">If set to <c>true</c> shows the rod, otherwise hides it.</param>
  public void ShowRod(bool show) {
    this.emptySpot.SetActive(!show);
    this.spotWithRod.SetActive(show);
    this.CheckToStartFish();
  }

  /// <summary>
  /// Collects the fish if there is one.
  /// </summary>
  /// <returns><c>true</c> if fish was collected, otherwise <c>false</c>.</returns>
  public bool CollectFish() {
    if (!this.HasRod) {
      return false;
    }

    if (this.HasFish) {
      this.PlayCollectFishAnimation();
      this.HasFish = false;
      // Starts the next wait straight away, so a new fish appears a random time after this one is
      // collected.
      this.CheckToStartFish();
      return true;
    }

    return false;
  }

  /// <summary>
  /// Fishing process. Starts after some random time if rod is visible in the scene
  /// and there is no fish. Ends after collecting the fish and starts again a random
  /// time later.
  /// </summary>
  private IEnumerator FishingUpdate() {

    // A fish left uncollected in the saved state is shown again at once without a new wait.
    if (this.HasFish) {
      this.PlayHasFishAnimation();
      this.fishingUpdate = null;
      yield break;
    }

    // get a random time to wait
    float timeUntilFish = Random.Range(this.randomTimeForFish.x, randomTimeForFish.y);
    yield return new WaitForSeconds(timeUntilFish);

    // The rod is not checked again after the wait, so a fish can still be flagged if the rod was
    // removed meanwhile.
    this.HasFish = true;
    this.PlayHasFishAnimation();

    this.fishingUpdate = null;
  }

  /// <summary>
  /// Plays the animation of having a fish.
  /// </summary>
  private void PlayHasFishAnimation() {
    this.animator.SetTrigger("FishCaught");
    this.GetComponent<ActorInfo>().Actor.Highlighted = true;
  }

  /// <summary>
  /// Plays the animation of collecting a fish.
  /// </summary>
  private void PlayCollectFishAnimation() {
    this.animator.SetTrigger("Idle");
    this.GetComponent<ActorInfo>().Actor.Highlighted = false;
  }
}
