/*
 * Swaps between the blooming and non-blooming objects, and resets to the non-blooming look
 * whenever this component is enabled.
 */
using UnityEngine;

public class ForgetMeNot : MonoBehaviour
{
    public GameObject notBlooming;
    public GameObject blooming;

    void OnEnable()
    {
        SetBlooming(false);
    }

    public void SetBlooming(bool isBlooming)
    {
        blooming.SetActive(isBlooming);
        notBlooming.SetActive(!isBlooming);
    }
}
