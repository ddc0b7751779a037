/*
 * Gates the quest behind the act counter and names one fixed giver; the target list stays empty
 * until the convince-Kosmon quest is completed, then holds two actors.
 */
using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class AcceleratePlanetMonitor : QuestMonitor
{
    /// <summary>
    /// The act must be 3 or higher, so act 2 still gives false.
    /// </summary>
    public override bool IsAssignable => GameController.Story.CurrentAct > 2;

    public override ActorId[] Givers => new[] {ActorId.Freya};

    public override ActorId[] Targets
    {
        get
        {
            if (QuestMan.IsCompleted(QuestId.PA3_ConvinceKosmon))
                return new[]
                {
                    ActorId.JismondiStageNavDummy, //special actor
                    ActorId.JismondiOriginFireStarterShaft
                };
            
            else
                return EmptyActorIdList;
        }
    }
}
