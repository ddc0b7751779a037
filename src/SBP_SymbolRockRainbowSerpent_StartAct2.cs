/// <summary>
/// Inert rock state: a click only plays the GateClosed_0 oneliner.
/// </summary>
public class SBP_SymbolRockRainbowSerpent_StartAct2 : StoryBehaviour
{
    protected override void DoInit()
    {

    }

    protected override void OnClickInRange()
    {
        PlayerOneliners.SpeakOneliner("GateClosed_0", 1f, true);
    }
}
