/*
 * Each ladder and its collider are set to opposite states: showing a ladder disables its paired
 * collider, and hiding it enables the collider again.
 */
using UnityEngine;

public class IceworldLadderBridge : MonoBehaviour
{
    public GameObject ladderOne;
    public GameObject ladderTwo;
    public GameObject colliderOne;
    public GameObject colliderTwo;

    public void ShowLadderOne(bool show)
    {
        ladderOne.SetActive(show);
        colliderOne.SetActive(!show);
    }

    public void ShowLadderTwo(bool show)
    {
        ladderTwo.SetActive(show);
        colliderTwo.SetActive(!show);
    }
}
