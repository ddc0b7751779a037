// Stand-in for GAv4's EventHitBuilder: the setters the game chains to build an event hit; nothing is kept.
public class EventHitBuilder
{
    public EventHitBuilder SetEventCategory(string eventCategory)
    {
        return this;
    }

    public EventHitBuilder SetEventAction(string eventAction)
    {
        return this;
    }

    public EventHitBuilder SetEventLabel(string eventLabel)
    {
        return this;
    }
}
