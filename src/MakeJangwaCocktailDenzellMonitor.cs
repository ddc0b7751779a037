/*
 * Assignable after PA2_DismantleTimeThermosOne, with DonkeyDenzell as giver. The Jangwa cocktail
 * recipe becomes discardable on completion.
 */
using Lornevel.Story;

public class MakeJangwaCocktailDenzellMonitor : QuestMonitor {

    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);

    public override ActorId[] Givers => new[] { ActorId.DonkeyDenzell };

    public override ActorId[] Targets {
        get {
            // Until the planetapian apples are carried, Lama is targeted alongside DonkeyDenzell.
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PlanetapianApples)) {
                return new[] { ActorId.Lama, ActorId.DonkeyDenzell };
            }

            return new[] { ActorId.DonkeyDenzell };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted {
        get { return new[] { ActorId.JangwaCocktailRecipe }; }
    }
}
