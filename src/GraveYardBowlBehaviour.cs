/*
 * Routes the bowl's close and fill hooks to the child container animator so the cremation
 * container shows drops and flames.
 */
using UnityEngine;

public class GraveYardBowlBehaviour : BaseBowlBehaviour
{
    [HideInInspector]
    public new Animator animator;

    private GraveYardCrematioContainerAnimator containerAnimator;

    protected override void Awake()
    {
        // Runs the base Awake so the bowl's own animator is fetched too.
        base.Awake();
        containerAnimator = GetComponentInChildren<GraveYardCrematioContainerAnimator>();
    }

    protected override void OnClose()
    {
        containerAnimator.Lit();
    }

    protected override void OnFallingObjectAddedToBowl(bool full)
    {
        containerAnimator.AddObject(full);
    }
}
