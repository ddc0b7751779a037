/*
 * Assignable after the second time thief is dismantled; ZebraLuc gives it, and the target moves
 * from BlackZebra to ZebraLuc once BlackZebra's refusal dialog finishes.
 */
using Lornevel.Story;

public class FetchFatherLukeSkywalkerMonitor : QuestMonitor
{
    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);

    public override ActorId[] Givers => new[] {ActorId.ZebraLuc};

    public override ActorId[] Targets => GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_BlackZebraRefusesHelp)
        ? new[] {ActorId.ZebraLuc}
        : new[] {ActorId.BlackZebra};
}
