/// <summary>
/// Oneliner groups of an actor state (ActorState.OnelinerGroup).
/// </summary>
public enum OneLinerGroup
{
    Default,
    Flee
}
