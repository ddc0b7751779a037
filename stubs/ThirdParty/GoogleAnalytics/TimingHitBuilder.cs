// Stand-in for GAv4's TimingHitBuilder: collects the fields of one timing hit.
public class TimingHitBuilder
{
    public string TimingCategory { get; private set; }
    public long TimingInterval { get; private set; }
    public string TimingName { get; private set; }
    public string TimingLabel { get; private set; }

    public TimingHitBuilder SetTimingCategory(string timingCategory)
    {
        TimingCategory = timingCategory;
        return this;
    }

    public TimingHitBuilder SetTimingInterval(long timingInterval)
    {
        TimingInterval = timingInterval;
        return this;
    }

    public TimingHitBuilder SetTimingName(string timingName)
    {
        TimingName = timingName;
        return this;
    }

    public TimingHitBuilder SetTimingLabel(string timingLabel)
    {
        TimingLabel = timingLabel;
        return this;
    }
}
