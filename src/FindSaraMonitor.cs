/*
 * Targets Sara only while Zola's run-away flag is set and PA1_FindSara is still uncompleted. In
 * every other case, including after completion, the target is Zola.
 */
using Lornevel.Story;

public class FindSaraMonitor : QuestMonitor {

    public override ActorId[] Targets {
        get {
            Actor zola = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Zola);
            bool zolaIsGone = zola.State.GetBool(SBP_Zola_StartAct1.RunAwayParameter);

            if (zolaIsGone && !QuestMan.IsCompleted(QuestId.PA1_FindSara)) {
                return new[] { ActorId.Sara };
            }
            return new[] { ActorId.Zola };
        }
    }
}
