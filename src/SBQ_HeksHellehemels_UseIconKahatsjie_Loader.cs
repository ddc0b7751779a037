/*
 * Mirrors the chocolate step for the Kahatsjie item: same scene and spawn, a click dialog for the
 * cement and Kahatsjie mission, and an item dialog that removes Kahatsjie. Readiness comes once
 * that item dialog has finished.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_HeksHellehemels_UseIconKahatsjie_Loader : StoryBehaviourLoader
{

    protected override bool ActiveInStory => true;

    /// <summary>
    /// Only the item dialog counts here, so repeating the click dialog leaves this false.
    /// </summary>
    public override bool IsReadyForNextBehaviour =>
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksUseIconKahatsjie);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsPanicSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_HeksGeeftMissieCementEnKahatsjie;
        behaviourParams.HighlightOnStart = false;

        behaviourParams.UseIconItem = ActorId.Kahatsjie;
        behaviourParams.OnItemDialog = DialogNames.QA5_HeksUseIconKahatsjie;
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.Kahatsjie);
        behaviourParams.ForceLoaderOnItem = true;
    }

    public override void SetNextStoryState()
    {
        // The chocolate step names NeedsKahatsjieAndCement as its next loader, but this one names
        // ChocolateCementComplete; neither string is checked by the compiler.
        Actor.State.Loader = "SBQ_HeksHellehemels_ChocolateCementComplete_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
