/*
 * Assignable once a specific Lycia dialog has finished; targets are Lycia only while the crosswise
 * scanner quest is assigned, otherwise the shared empty list.
 */
using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class AnalyseWasilangoMonitor : QuestMonitor
{
    public override bool IsAssignable => GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints);

    public override ActorId[] Givers => new[] {ActorId.Elov};

    public override ActorId[] Targets =>
        GameController.Story.QuestMan.IsAssigned(QuestId.PA2_BuildCrosswiseScanner) ? new[] {ActorId.Lycia} : EmptyActorIdList;
}
