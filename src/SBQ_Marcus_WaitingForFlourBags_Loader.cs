/*
 * Runs the flour-sack stage. While QA1_FetchFlourSacks is not completed, the actor uses quest-item
 * receiver parameters, with a feedback dialog for too few sacks and a dialog for completion.
 * Completing the quest gives NbFlour flour items plus an everlasting box. The loader moves on to
 * the bread loader once QA1_SolveHunger is active.
 */
using Lornevel;
using UnityEngine;
using Lornevel.Story;

public class SBQ_Marcus_WaitingForFlourBags_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Sets how many flour items are given on completion, one AddItemToGive call each, so 7 adds
    /// seven separate give actions.
    /// </summary>
    public static readonly int NbFlour = 7;

    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FetchFlourSacks);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsActive(QuestId.QA1_SolveHunger);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "MarcusSpawn";
        if (!ActiveInStory)
        {
            // Make sure behaviour doesn't start at all.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        // QuestItemsReceiverParameters is used here instead of the default parameters because it
        // carries the quest item, the feedback dialog and the completion dialog.
        var main = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        main.OnClickDialog = DialogNames.QA1_MarcusGeeftMissieZakken;
        main.QuestItem = QuestId.QA1_FetchFlourSacks;
        main.UseIconItem = ActorId.Floursack;
        main.FeedbackDialog = DialogNames.QA1_MarcusOnvoldoendeMeelzakken;
        main.OnQuestCompleteDialog = DialogNames.QA1_MarcusUseIconMeelzakken;
        for (var i = 0; i < NbFlour; i++)
        {
            main.ActionsOnQuestCompleted.AddItemToGive(ActorId.Flour);
        }

        main.ActionsOnQuestCompleted.AddItemToGive(ActorId.EverlastingBox);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Marcus_WaitingForBread_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
