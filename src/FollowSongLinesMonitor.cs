/*
 * Points the song-lines quest at one symbol rock at a time, or at Zola before the Jangwa switch
 * has been pulled.
 */
using Lornevel.Story;

public class FollowSongLinesMonitor : QuestMonitor {

    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA1_MakeHackingDevice);

    public override ActorId[] Givers => new[] { ActorId.Elov };

    public override ActorId[] Targets {
        get {
            // The checks run in order and the first match wins, so at most one target is returned.
            // For example, with the switch pulled, the fingerprints dialog unfinished, and
            // PA2_FindRainbowSerpent assigned with its symbol unclicked, the result is
            // SymbolRockRainbowSerpent.
            if (!SBP_JangwaSwitch_PullSwitch.Pulled) {
                return new[] { ActorId.Zola };
            }

            DialogManager dialogManager = GameController.Story.DialogMan;
            if (dialogManager.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints) && !SBP_SymbolRockWolfRaven_Active.SymbolHasBeenClicked) {
                return new[] { ActorId.SymbolRockWolfRaven };
            }

            if (QuestMan.IsAssigned(QuestId.PA2_FindRainbowSerpent) && !SBP_SymbolRockRainbowSerpent_Active.SymbolHasBeenClicked) {
                return new[] { ActorId.SymbolRockRainbowSerpent };
            }

            if (SBP_Kangoeroe_StartAct3_Loader.ReadyToEndAct && dialogManager.IsDialogFinished(DialogNames.PA3_KangarooGatekeeper) && !SBP_SymbolRockJismondi_Active.SymbolHasBeenClicked) {
                return new[] { ActorId.SymbolRockJismondi };
            }

            // This only matches during act 4 exactly, not in later acts.
            if (GameController.Story.CurrentAct == 4 && !SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolHasBeenClicked) {
                return new[] { ActorId.SymbolRockTimeTravelMachine };
            }

            if (QuestMan.IsAssigned(QuestId.PA4_FindEntranceOrigin) && !SBP_SymbolRockOrigin_Active.SymbolHasBeenClicked) {
                return new[] { ActorId.SymbolRockOrigin };
            }

            // When every reachable symbol has been clicked or no condition holds, there is no
            // target.
            return EmptyActorIdList;
        }
    }
}
