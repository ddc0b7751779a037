/*
 * Assignable from act 5 on when the design item is in the backpack. The giver switches from
 * Spybond to AlienRudy once a specific Spybond dialog finishes; the under-construction fire
 * starter is a target in both cases, joined by AlienRudy after the dreamline quest completes.
 */
using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class ConstructFireStarterMonitor : QuestMonitor
{
    public override bool IsAssignable => GameController.Story.CurrentAct > 4 && 
                                 GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignFirestarter);
    
    public override ActorId[] Givers => GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpybondTalksDesignFirestarter)
        ? new[] {ActorId.AlienRudy}
        : new[] {ActorId.Spybond};

    public override ActorId[] Targets
    {
        get
        {
            if (GameController.Story.QuestMan.IsCompleted(QuestId.PA5_StartDreamline))
                return new[] {ActorId.FireStarterUnderConstruction,  ActorId.AlienRudy};
            
            return new[] {ActorId.FireStarterUnderConstruction};
        }
    }
}
