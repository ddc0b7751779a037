/*
 * Quest monitor that is assignable after RecoverHarpFromHydira completes, is given by
 * Schildersezel, and targets Polpo.
 */
using Lornevel.Story;

public class FindKeySpybondMonitor : QuestMonitor
{
    public FindKeySpybondMonitor() { }

    public override bool IsAssignable
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira); }
    }

    public override ActorId[] Givers { get { return new[] { ActorId.Schildersezel }; } }

    public override ActorId[] Targets
    {
        get { return new[] { ActorId.Polpo }; }
    }
}
