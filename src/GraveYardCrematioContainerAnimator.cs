/*
 * Animates the cremation container: it counts added objects and lights all flames once the count
 * reaches the number of flames or the caller says it is full.
 */
using UnityEngine;

public class GraveYardCrematioContainerAnimator : MonoBehaviour
{
    public GraveYardFlame[] flames;

    private int litCount = 0;
    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void Lit()
    {
        animator.SetTrigger("Close");
        foreach (GraveYardFlame flame in flames)
        {
            flame.Litup();
        }
    }

    public void AddObject(bool full = false)
    {
        litCount++;
        // With three flames, the third call lights up; earlier calls play Drop.
        if (litCount == flames.Length || full)
        {
            animator.SetTrigger("Light");
            animator.SetTrigger("Close");
            Lit();
        } 
        else
        {
            animator.SetTrigger("Drop");
        }
    }
}
