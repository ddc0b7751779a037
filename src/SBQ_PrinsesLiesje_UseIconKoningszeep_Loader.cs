/*
 * Second item step of the throne cleaning. The actor, not highlighted, keeps the cleaning mission
 * as its click dialog and accepts the RoyalSoap item, which plays QA5_LiesjeUseIconKoningszeep and
 * is removed. Finishing that dialog makes the step ready for the scrubbing brush step.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_UseIconKoningszeep_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    /// <summary>
    /// Only the item dialog counts, not the click dialog.
    /// </summary>
    public override bool IsReadyForNextBehaviour =>
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_LiesjeUseIconKoningszeep);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = false;
        behaviourParams.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissiePoetsbeurt;
        behaviourParams.UseIconItem = ActorId.RoyalSoap;
        behaviourParams.ForceLoaderOnItem = true;
        behaviourParams.OnItemDialog = DialogNames.QA5_LiesjeUseIconKoningszeep;
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.RoyalSoap);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_UseIconScrubbingBrush_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
