/*
 * Hippie Hamster gives the rainbow cocktail quest after the quest to recover the harp from Hydira
 * is completed, and Bennie Beaver is the single target.
 */
using Lornevel.Story;

public class RainbowCocktailToBeaverMonitor : QuestMonitor
{
    public RainbowCocktailToBeaverMonitor()
    {

    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.HippieHamster
            };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[]
            {
                ActorId.BennieBeaver
            };
        }
    }
}
