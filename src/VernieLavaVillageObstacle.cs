/*
 * Switches between the active and non-active versions of an obstacle, keeping exactly one of the
 * two objects enabled.
 */
using UnityEngine;

public class VernieLavaVillageObstacle : MonoBehaviour
{
  [SerializeField]
  private GameObject active;

  [SerializeField]
  private GameObject nonActive;

  public void Show(bool show)
  {
    active.SetActive(show);
    nonActive.SetActive(!show);
  }
}
