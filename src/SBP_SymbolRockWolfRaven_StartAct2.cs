/// <summary>
/// Inert Wolf Raven rock: a click only plays the GateClosed_0 oneliner.
/// </summary>
public class SBP_SymbolRockWolfRaven_StartAct2 : StoryBehaviour
{
    protected override void DoInit()
    {

    }

    protected override void OnClickInRange()
    {
        PlayerOneliners.SpeakOneliner("GateClosed_0", 1f, true);
    }
}
