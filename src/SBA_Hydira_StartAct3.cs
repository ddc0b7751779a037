/*
 * Walks Hydira off screen once her dialog ends. A walking trigger starts, a four second eased move
 * heads to the named offscreen object, and a one second half turn plays at the same time.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_Hydira_StartAct3 : DefaultStoryBehaviour
{
    const string offscreenPointName = "HydiraWalkOffscreen";
    const float animationTime = 4f;

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        GetComponent<Animator>().SetTrigger("Walking");
        var targetPosition = GameObject.Find(offscreenPointName);

        // iTween sends onComplete by name to this game object, so OnStoppedMoving must keep
        // exactly that name.
        iTween.MoveTo(gameObject, iTween.Hash(iTweenX.position, targetPosition.transform.position,
                                        iTweenX.time, animationTime,
                                        iTweenX.easeType, iTween.EaseType.easeInCubic,
                                        iTweenX.onComplete, "OnStoppedMoving"));

        iTween.RotateAdd(gameObject, iTween.Hash(iTweenX.y, -180.0f,
                                                 iTweenX.time, 1.0f,
                                                 iTweenX.easeType, iTween.EaseType.easeInOutCirc));
    }

    void OnStoppedMoving()
    {
        // Runs after the move ends; by then the quest from the dialog is assigned, so initialising
        // again lets the loader place her in her Cosmic Mountain state.
        Actor.ForceInitialize();
    }
}
