/*
 * Places Zola at the shrine spawn with no behaviour. It advances to
 * SBP_Zola_WantsYouToOpenTheGate_Loader once the Wolf Raven rock's clicked flag is set.
 */
using Lornevel;

public class SBP_Zola_AtMetsaShrine_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Zola_WantsYouToOpenTheGate_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return SBP_SymbolRockWolfRaven_Active.SymbolHasBeenClicked;
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        this.Actor.State.SpawnPoint = "ZolaShrineSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Messenger.AddListener(SBP_SymbolRockWolfRaven_Active.SymbolClickedMessage, OnClickedSymbol);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(SBP_SymbolRockWolfRaven_Active.SymbolClickedMessage, OnClickedSymbol);
    }

    /// <summary>
    /// The rock sets and saves its flag before broadcasting, so this check passes on a real click.
    /// </summary>
    void OnClickedSymbol()
    {
        if (SBP_SymbolRockWolfRaven_Active.SymbolHasBeenClicked)
        {
            Actor.ForceInitialize();
        }
    }
}
