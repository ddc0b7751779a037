/*
 * Lets story code show or hide the statue's hand object.
 */
using UnityEngine;

public class SpybondStatue : MonoBehaviour
{
    public GameObject hand;

    public void SetHandActive(bool active)
    {
        hand.SetActive(active);
    }
}
