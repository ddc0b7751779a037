/*
 * Sets the actor up at the panic spawn in the QuestieEdge scene with a click dialog and a
 * Chocolate item interaction that removes the item, then names the next loader and saves once the
 * item dialog has finished.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_HeksHellehemels_UseIconChocolate_Loader : StoryBehaviourLoader
{

    protected override bool ActiveInStory => true;

    /// <summary>
    /// Tied to OnItemDialog rather than OnClickDialog, so only using the Chocolate moves this step
    /// on.
    /// </summary>
    public override bool IsReadyForNextBehaviour =>
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksUseIconChocolade);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsPanicSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_HeksGeeftMissieHuis;
        behaviourParams.HighlightOnStart = false;

        behaviourParams.UseIconItem = ActorId.Chocolate;
        behaviourParams.OnItemDialog = DialogNames.QA5_HeksUseIconChocolade;
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.Chocolate);
    behaviourParams.ForceLoaderOnItem = true;


    }

    public override void SetNextStoryState()
    {
        // The next loader is named by a plain string, which the compiler does not check against
        // any class name.
        Actor.State.Loader = "SBQ_HeksHellehemels_NeedsKahatsjieAndCement_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
