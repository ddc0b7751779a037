/*
 * Tracks collection of the Onsen antidote ingredients. Each collected ingredient is ticked off on
 * the antidote recipe's checklist and completes its matching quest condition, and both steps use
 * the collection message's save request. Veiligeit is the only target, and only after the Najade
 * warning dialog has finished and before the Veiligeit, Najade and Hydira sisters dialog has
 * finished. Listening starts in StartMonitor and ends in OnDestroy.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class GetIngredientsAntidoteOnsenMonitor : QuestMonitor
{
    public GetIngredientsAntidoteOnsenMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            DialogManager dialogMan = GameController.Story.DialogMan;
            if (dialogMan.IsDialogFinished(DialogNames.AA2_NajadeWarning) &&
                !dialogMan.IsDialogFinished(DialogNames.AA2_VeiliGeitNajadeAndHydiraSisters))
            {
                return new ActorId[]
                {
                    ActorId.Veiligeit
                };
            }
            return EmptyActorIdList;
        }
    }

    // Composition
    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        ActorId actorId = args.actor.ActorId;
        // Items that are not in the table are ignored.
        if (ItemsToCollect.ContainsKey(actorId))
        {
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeAntidoteOnsen);
            ActorState.EnsureItemOnChecklist(actor, actorId, args.ssr);
            GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_GetIngredientsAntidoteOnsen, ItemsToCollect[actorId], args.ssr);
        }
    }

    /// <summary>
    /// Maps each ingredient actor to its condition name. Note that sample water maps to the
    /// condition named Water.
    /// </summary>
    private static readonly Dictionary<ActorId, string> ItemsToCollect = new Dictionary<ActorId, string>
    {
        {ActorId.LilyDust, QuestConditions.AA2_GetIngredientsAntidoteOnsen.LilyDust},
        {ActorId.NeverEverAcid, QuestConditions.AA2_GetIngredientsAntidoteOnsen.NeverEverAcid},
        {ActorId.SampleWater, QuestConditions.AA2_GetIngredientsAntidoteOnsen.Water},
        {ActorId.NightJasmine, QuestConditions.AA2_GetIngredientsAntidoteOnsen.NightJasmine},
    };
}
