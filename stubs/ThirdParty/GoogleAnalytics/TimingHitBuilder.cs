// Stand-in for GAv4's TimingHitBuilder: the setters the game chains to build a timing hit; nothing is kept.
public class TimingHitBuilder
{
    public TimingHitBuilder SetTimingCategory(string timingCategory)
    {
        return this;
    }

    public TimingHitBuilder SetTimingInterval(long timingInterval)
    {
        return this;
    }

    public TimingHitBuilder SetTimingName(string timingName)
    {
        return this;
    }
}
