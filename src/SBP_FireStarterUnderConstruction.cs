/*
 * Configures the base construction behaviour with its needed parts, a Wasilango count and the
 * finished prop, then also completes the mysterious-object identification condition when
 * construction finishes.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_FireStarterUnderConstruction : SBP_WasilangoFueledInventionUnderConstruction
{
    /// <summary>
    /// Public and static so the loader can test completion against the same part list and count
    /// without needing an instance of this behaviour.
    /// </summary>
    public static readonly ActorId[] parts = new ActorId[] { ActorId.Eldur, ActorId.TimerClock, ActorId.MetalBox, ActorId.Drill, ActorId.Screws };
    public static readonly int nbWasilangosNeeded = 5;
    protected override ActorId[] NeededParts
    {
        get { return parts; }
    }
    protected override int NbWasilangosNeeded
    {
        get { return nbWasilangosNeeded; }
    }
    protected override ActorId CompletedProp
    {
        get { return ActorId.FireStarter; }
    }

    protected override void OnFullyConstructed(StateSaveRequest ssr)
    {
        base.OnFullyConstructed(ssr);

        GameController.Story.QuestMan.CompleteCondition(QuestId.PA3_IdentifyMysteriousObject, QuestConditions.PA3_IdentifyMysteriousObject.IdentifiedMysteriousObject, ssr);
    }
}
