/*
 * Offers the warning quest only while AA2_GetIngredientsAntidoteOnsen is assigned, with Veiligeit
 * as giver and Najade as the sole target.
 */
using Lornevel.Story;

public class WarnNajadeMonitor : QuestMonitor
{
    public WarnNajadeMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.AA2_GetIngredientsAntidoteOnsen);
        }
    }


    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.Veiligeit};
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new[] {ActorId.Najade};
        }
    }
}
