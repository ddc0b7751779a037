/*
 * While QA3_SiboldUseIconKoningslijm has not finished, the actor at SiboldSpawn repeats the
 * mission dialog and accepts RoyalGlue. Using it plays that dialog, removes RoyalGlue and
 * BrokenCrown, gives Crown and forces a loader check. Afterwards he has no behaviour, and
 * completing QA3_FixCrown stores the tired loader.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Sibold_UseIconKoningslijm_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory 
        => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_SiboldUseIconKoningslijm);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA3_FixCrown);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "SiboldSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_SiboldGeeftMissieKoningslijm;
        parms.OnItemDialog = DialogNames.QA3_SiboldUseIconKoningslijm;
        parms.UseIconItem = ActorId.RoyalGlue;
        parms.ActionsOnItem.AddItemToRemove(ActorId.RoyalGlue);
        parms.ActionsOnItem.AddItemToRemove(ActorId.BrokenCrown);
        // The Crown given here is the item the princess's fixed-crown loader accepts and removes.
        parms.ActionsOnItem.AddItemToGive(ActorId.Crown);
        parms.ForceLoaderOnItem = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Sibold_Tired_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
