/*
 * Plays a scripted camera move when the player enters this trigger. Player control and UI are
 * suspended, hideObjects are deactivated, and the player walks to a destination. Meanwhile a
 * coroutine carries the camera along the camNavTransforms path for pathDuration seconds and steps
 * the bend attenuation. ResumePlayer then restores camera, UI and control, shows showObjects and
 * sets the final attenuation.
 */
using UnityEngine;
using System.Collections;

public class SpybondTowerEntranceBehaviour : MonoBehaviour 
{
  public GameObject walkToDestination;
  public Transform[] camNavTransforms;
  public bool inversedDirection = false;

  public GameObject[] hideObjects;
  public GameObject[] showObjects;

  GameObject target;

  private BasePlayerCamera playerCam;
  private HeroBendController hbc;
  public float translateToPathDuration = 2f;
  public float pathDuration = 5f;

  private BasePlayerCamera PlayerCam
  {
    get
    {
      // Fetched from GameController on first use and cached once it is non-null.
      return playerCam ?? (playerCam = Lornevel.MonoSingleton<GameController>.Instance.PlayerCamera);
    }
  }

  private void OnTriggerEnter(Collider other)
  {
    // Other colliders are ignored, and so is any entry while the player is already suspended,
    // which includes this sequence once it has started.
    if (other.gameObject != Lornevel.MonoSingleton<GameController>.Instance.Player || Lornevel.MonoSingleton<GameController>.Instance.PlayerController.Suspended)
      return;

    hbc = PlayerCam.GetComponent<HeroBendController>();

    PlayerCam.enabled = false;

    for (int i = 0; i < hideObjects.Length; i++)
    {
      hideObjects[i].SetActive(false);
    }

    Lornevel.MonoSingleton<UIController>.Instance.ShowUI(false);

    Lornevel.MonoSingleton<GameController>.Instance.PlayerController.Suspend();

    // The destination is looked up again by name, so the player walks to the first scene object
    // that has that name.
    GameObject destination = GameObject.Find(walkToDestination.name);
    Lornevel.MonoSingleton<GameController>.Instance.PlayerController.WalkTo(destination.transform.position);

    StartCoroutine("StartTweenCamera");
  }

  private IEnumerator StartTweenCamera()
  {
    float t = 0f;
    // A temporary cube follows the path for the camera to track; ResumePlayer destroys it.
    target = GameObject.CreatePrimitive(PrimitiveType.Cube);

    Vector3 startpos = PlayerCam.transform.position;

    while (t < pathDuration)
    {
      UpdateBending();

      t += Time.deltaTime;

      // Path fraction: t/pathDuration going forward, or 1 - t/pathDuration when inversed. With
      // pathDuration 5 and t 1 that gives 0.2 or 0.8. A fraction of 0 or below skips PutOnPath, so
      // the cube keeps its last position.
      var duration = (inversedDirection ? 1f - t / pathDuration : t / pathDuration);

      if (duration > 0f)
      {
        iTween.PutOnPath(target, camNavTransforms, duration);
      } 

      PlayerCam.transform.position = Vector3.Lerp(startpos, target.transform.position, t / pathDuration);
      PlayerCam.transform.LookAt(PlayerCam.GetLookTarget());

      yield return null;
    }

    ResumePlayer();
  }

  /// <summary>
  /// Moves Attenuate 0.04 per frame toward 0 (forward) or 10 (inversed). The amount reached depends
  /// on frame count, which is why ResumePlayer sets the exact end value.
  /// </summary>
  private void UpdateBending()
  {
    if (!inversedDirection)
    {
      if (hbc.Attenuate > 0f)
        hbc.Attenuate -= 0.04f;
    }
    else
    {
      if (hbc.Attenuate < 10f)
        hbc.Attenuate += 0.04f;
    }
  }

  private void ResumePlayer()
  {
    Destroy(target);
    PlayerCam.enabled = true;
    Lornevel.MonoSingleton<UIController>.Instance.ShowUI(true);
    Lornevel.MonoSingleton<GameController>.Instance.PlayerController.Resume();

    for (int i = 0; i < showObjects.Length; i++)
    {
      showObjects[i].SetActive(true);
    }

    PlayerCam.GetComponent<HeroBendController>().Attenuate = inversedDirection ? 10f : 0f;
  }
}
