/*
 * Hides the small crown through its renderer, keeping its object active, and hides the big crown
 * through its whole object.
 */
using UnityEngine;

/// <sizecoefficient>0.1</sizecoefficient>
public class PrinsesLiesje : MonoBehaviour
{
    public GameObject crown;

    public GameObject bigCrown;

    public void SetCrownEnabled(bool e)
    {
        crown.GetComponent<Renderer>().enabled = e;
    }

    public void SetBigCrownEnabled(bool e)
    {
        bigCrown.SetActive(e);
    }
}
