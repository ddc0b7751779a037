/*
 * Init does nothing here, and each in-range click starts the actor's current dialog.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_Magenta : StoryBehaviour {
    #region Initilization

    protected override void DoInit() {

    }
    #endregion
    #region ClickInRange
    protected override void OnClickInRange() {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
    #endregion
}
