/// <summary>
/// Places the spot at "TrinketDepositSpot" in AquarieAbyss. While the saved "trinketsgiven" count
/// is below 5, it gets the deposit behaviour with the trinket as its use icon; at 5 or more its
/// behaviour is cleared. Readiness is always false.
/// </summary>
public class SBA_TrinketDepositSpot_CanDeposit_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory { 
        get { return Actor.State.GetNumber ("trinketsgiven") < 5; }
    }

    public override bool IsReadyForNextBehaviour { 
        get { return false; }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "TrinketDepositSpot";
        
        if (ActiveInStory) {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.UseIconItem = Lornevel.Story.ActorId.Trinket;
            Actor.State.CurrentBehaviour = "SBA_TrinketDepositSpot_CanDeposit";
        } else {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
