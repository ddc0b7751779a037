/*
 * A dolphin view that sets its animator to the good or bad state from its model and plays a
 * warning when a dolphin warning names that model.
 */
using UnityEngine;
using Lornevel;

public class RRDolphinView : RRMovingPieceView
{
    public Animator animator;

    private const string WarningTrigger = "warning";
    private const string GoodTrigger = "goToGood";
    private const string BadTrigger = "goToBad";

	protected override void OnModelSet()
    {
        base.OnModelSet();
        animator.SetTrigger(this.Model.IsGood ? GoodTrigger : BadTrigger);
        // Every dolphin view hears each warning, so the handler filters by model reference.
        Messenger.AddListener<RRDolphinModel>(RiskyRescueMessages.DolphinWarning, OnDolphinWarning);
    }

    void OnDolphinWarning(RRDolphinModel model)
    {
        if (model == this.Model)
        {
            animator.SetTrigger(WarningTrigger);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The listener is removed with the view so the messenger keeps no handler of a destroyed
        // view.
        Messenger.RemoveListener<RRDolphinModel>(RiskyRescueMessages.DolphinWarning, OnDolphinWarning);
    }
}
