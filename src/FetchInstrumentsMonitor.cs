/*
 * When the monitor starts, it checks six instruments for this case: the dialog records the
 * instrument as handed over, yet the player neither has it in the backpack nor has completed its
 * quest condition. In that case it clears the dialog flag so the instrument can be given again.
 * Each table entry ties together a dialog name, a quest condition and an instrument actor. No
 * listeners are registered, so the check runs only from StartMonitor.
 */
using Lornevel.Story;

public class FetchInstrumentsMonitor : QuestMonitor {
  #region constants

  /// <summary>
  /// An immutable triple linking the dialog that hands out an instrument, the quest condition for
  /// delivering it, and the instrument's actor id.
  /// </summary>
  private struct InstrumentInfo {
    public readonly string dialog;
    public readonly string condition;
    public readonly ActorId actorId;

    public InstrumentInfo(string d, string c, ActorId a) {
      dialog = d;
      condition = c;
      actorId = a;
    }
  }

  /// <summary>
  /// One entry per instrument. Another instrument needs its dialog, condition and actor added here.
  /// </summary>
  private static readonly InstrumentInfo[] InstrumentInfos = new InstrumentInfo[] {
    new InstrumentInfo(DialogNames.DA3_EenhoornFirst, QuestConditions.DA_3_FetchInstruments.Ghaita, ActorId.Ghaita),
    new InstrumentInfo(DialogNames.DA3_Krokodil, QuestConditions.DA_3_FetchInstruments.Bagpipe, ActorId.Bagpipe),
    new InstrumentInfo(DialogNames.DA3_GeschenkPapierTriangel, QuestConditions.DA_3_FetchInstruments.Triangle, ActorId.Triangle),
    new InstrumentInfo(DialogNames.DA3_Nijlpaard, QuestConditions.DA_3_FetchInstruments.Tuba, ActorId.Tuba),
    new InstrumentInfo(DialogNames.DA3_Kangoeroe, QuestConditions.DA_3_FetchInstruments.Didgeridoo, ActorId.Didgeridoo),
    new InstrumentInfo(DialogNames.DA3_Panda, QuestConditions.DA_3_FetchInstruments.Panflute, ActorId.Panflute)
  };

  #endregion

  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA3_FetchInstruments); }
  }

  #endregion

  #region Unity lifecycle

  public override void StartMonitor() {
    for (int i = 0; i < InstrumentInfos.Length; ++i) {
      MissingInstrumentFallback(InstrumentInfos[i]);
    }
  }

  #endregion

  #region Private

  /// <summary>
  /// Fallback mechanism in case the instrument has gone missing. It resets the dialog state
  /// so that the instrument is marked as not yet given.
  /// </summary>
  private void MissingInstrumentFallback(InstrumentInfo i) {
    Story story = GameController.Story;
    DialogState ds = story.DialogMan.GetDialogState(i.dialog);
    bool gotDialogueInstrument = ds.GetBool(Act3_InstrumentAndPresentGiver.GaveInstrumentStateName);
    Quest fiQuest = story.QuestMan.GetQuest(QuestId.DA3_FetchInstruments);
    // Either proof counts as having the instrument, so a completed condition with an empty
    // backpack is left alone.
    bool gaveInstrument = fiQuest.HasCompletedCondition(i.condition) || story.BackPack.ContainsActorByObjectId(i.actorId);
    // Only a set flag together with no proof at all triggers the reset.
    if (gotDialogueInstrument && !gaveInstrument) {
      ds.SetBool(Act3_InstrumentAndPresentGiver.GaveInstrumentStateName, false);
      // Each dialog state is saved right away, not batched across the loop.
      StateSaveRequest.SaveState(ds);
    }
  }

  #endregion
}
