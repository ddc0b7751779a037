/*
 * Last item step of the throne cleaning. With the cleaning mission still as click dialog, using
 * ScrubbingBrush plays QA5_LiesjeUseIconScrubbingBrush and removes the brush. Once that dialog has
 * finished, the next loader waits for the throne room to be cleaned.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_UseIconScrubbingBrush_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    /// <summary>
    /// Waits on the item dialog, so clicking alone never advances this step.
    /// </summary>
    public override bool IsReadyForNextBehaviour => 
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_LiesjeUseIconScrubbingBrush);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissiePoetsbeurt;
        behaviourParams.HighlightOnStart = false;
        behaviourParams.OnItemDialog = DialogNames.QA5_LiesjeUseIconScrubbingBrush;
        behaviourParams.UseIconItem = ActorId.ScrubbingBrush;
        behaviourParams.ForceLoaderOnItem = true;
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.ScrubbingBrush);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_WaitingForCleanThroneRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
