/// <summary>
/// Story behaviour whose init and purchase hooks both do nothing.
/// </summary>
public class SBDAct2OvenMittsBehaviour : StoryBehaviour
{
    protected override void DoInit()
    {
    }

    public override void OnPurchased()
    {
    }
}
