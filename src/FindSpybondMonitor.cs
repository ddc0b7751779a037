/*
 * Chooses what the player is pointed to while finding Spybond, and speaks a one-liner when
 * ActorId.ThreateningLetterOne is collected. The ItemCollected listener is added in Awake rather
 * than StartMonitor, so it does not wait for the monitor to be started.
 */
using Lornevel;
using Lornevel.Story;

public class FindSpybondMonitor : QuestMonitor {

    public override bool IsAssignable => SBP_TvPinCode_StartAct1.LandedOnPlanetapie;

    public override ActorId[] Givers => new[] { ActorId.Kosmon };

    public override ActorId[] Targets {
        get {
            BackPack backPack = GameController.Story.BackPack;
            // The closed Book of Origin is the target from act 2 onward whenever neither book form
            // is carried. This check wins over the Spybond target even after PA4_FindKeyOriginGate
            // is completed.
            if (GameController.Story.CurrentAct >= 2
                && !backPack.ContainsActorByObjectId(ActorId.BookOfOriginOpen)
                && !backPack.ContainsActorByObjectId(ActorId.BookOfOriginClosed)) {
                return new[] { ActorId.BookOfOriginClosed };
            }

            if (QuestMan.IsCompleted(QuestId.PA4_FindKeyOriginGate)) {
                return new[] { ActorId.Spybond };
            }

            // Before act 2, or with a book carried, nothing is targeted until
            // PA4_FindKeyOriginGate completes.
            return EmptyActorIdList;
        }
    }

    private void Awake() {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy() {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args) {
        if (args.actor.ActorId == ActorId.ThreateningLetterOne) {
            PlayerOneliners.SpeakOneliner("ThreateningLetterOne", 2, 1f, true);
        }
    }
}
