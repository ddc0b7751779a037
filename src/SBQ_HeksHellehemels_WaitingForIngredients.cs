/*
 * Witch behaviour that collects the QA3_HelpWitch ingredients one item at a time. Its
 * BackpackItemTarget accepts only ingredients whose quest condition is still open. Using one
 * destroys the target; then a single StateSaveRequest removes the item from the backpack,
 * completes its condition and updates the recipe checklist. After that request executes, feedback
 * may play and a new target is built while the quest is open. A QuestCompleted listener plays the
 * completion dialog when the quest finishes.
 */
using System.Collections.Generic;

using Lornevel;
using Lornevel.Story;

public class SBQ_HeksHellehemels_WaitingForIngredients : StoryBehaviour
{
    private static readonly QuestId AssociatedQuest = QuestId.QA3_HelpWitch;
    private static readonly string FeedbackDialog = DialogNames.QA3_HeksFeedbackOlok;
    private static readonly string MissionDialog = DialogNames.QA3_HeksGeeftMissieOlokIspopper;
    private static readonly string QuestCompletedDialog = DialogNames.QA3_HeksMissieOlokDone;

    /// <summary>
    /// Condition names are these ids in lower case, for example ActorId.Snot gives "snot";
    /// completing a condition uses the same rule.
    /// </summary>
    static private ActorId[] ingredients =
    {
        ActorId.HairKobus,
        ActorId.Salvia,
        ActorId.Drool,
        ActorId.Snot,
        ActorId.Fingernail,
        ActorId.ShoePolish,
        ActorId.Cerumen
    };

    private BackpackItemTarget target;
    private ItemPickedParams pickeditem;

    protected override void DoInit()
    {
        CreateIconIfNeeded();

        // Unsubscribed only in OnQuestCompleted, when the associated quest completes.
        Messenger.AddListener< QuestMessageArgs >( Messages.QuestCompleted, OnQuestCompleted );
    }

    private void OnQuestCompleted( QuestMessageArgs args )
    {
        if( args.quest.Id == (int) AssociatedQuest )
        {
            Messenger.RemoveListener< QuestMessageArgs >( Messages.QuestCompleted, OnQuestCompleted );
            GameController.Story.DialogMan.StartDialog( QuestCompletedDialog );
        }
    }

    protected override void OnClickInRange()
    {
        GameController.Story.StartDialog( MissionDialog );
    }

    private void CreateIconIfNeeded()
    {
        if( target != null )
        {
            return;
        }

        // Rebuilding the list from open conditions means ingredients that were already handed in
        // drop out of the accepted set.
        var quest = GameController.Story.QuestMan.GetQuest( AssociatedQuest );

        target = gameObject.AddComponent< BackpackItemTarget >();
        var neededIngredients = new List< ActorId >();
        foreach( var ingredient in ingredients )
        {
            if( quest.HasUncompletedCondition( ingredient.ToString().ToLower() ) )
            {
                neededIngredients.Add( ingredient );
            }
        }

        target.Init( Info.UseIconAnchor, neededIngredients.ToArray() );
    }

    private void OnItemPicked( ItemPickedParams pickedParams )
    {
        pickeditem = pickedParams;
        UnityEngine.Object.Destroy( target );

        RemovePickedItem();
    }

    void RemovePickedItem()
    {
        var ssr = new StateSaveRequest();
        GameController.Story.BackPack.Remove( pickeditem.pickedItem.Id, ssr );

        GameController.Story.QuestMan.CompleteCondition( AssociatedQuest, pickeditem.pickedItem.ActorId.ToString().ToLower(), ssr );
        ActorState.EnsureItemOnChecklist( GameController.Story.ActorMan.FindActorByObjectId( ActorId.RecipeOlokIspopper ), pickeditem.pickedItem.ActorId, ssr );

        ssr.Execute( result =>
        {
            // Feedback plays only while at least two conditions stay open: with 7 conditions, 5
            // completed gives 5 < 6 and plays, while 6 completed does not.
            if( GameController.Story.QuestMan.GetQuest( AssociatedQuest ).NbCompletedConditions < GameController.Story.QuestMan.GetQuest( AssociatedQuest ).NbConditions - 1 )
            {
                GameController.Story.DialogMan.StartDialog( FeedbackDialog );
            }

            if( !GameController.Story.QuestMan.IsCompleted( AssociatedQuest ) )
            {
                CreateIconIfNeeded();
            }
        } );
    }
}
