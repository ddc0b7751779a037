/*
 * TurnOff stops the UV scrolling and fires the animator's "still" trigger.
 */
using UnityEngine;

public class LyciaBehaviour : MonoBehaviour
{
    public ScrollingUVs ScrollingUVs;
    public Animator Animator;

    public void TurnOff()
    {
        ScrollingUVs.enabled = false;
        Animator.SetTrigger("still");
    }
}
