/*
 * Keeps Elov at the dream collector spawn, where a click plays the dialog that reminds about
 * dreams for Lycia, until the switch-on-Lycia quest is completed. While the component is alive it
 * listens for completed quests, and completing the dream machine quest makes the actor re-run its
 * loader check.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Elov_RemindsDreamForLycia_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Elov_Gatekeeper_Loader";

    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.PA1_SwitchOnLycia);

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA1_MakeHackingDevice);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ElovDreamCollectorSpawn";
        if(ActiveInStory) {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA1_ElovRemindsDreamsForLycia;
            // Elov starts highlighted only once the reminder dialog has been finished; before that
            // he starts without it.
            parameters.HighlightOnStart = GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_ElovRemindsDreamsForLycia);
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
    void Awake() {
        Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }
    void OnDestroy() {
        Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args) {
        // Completions of any other quest are ignored.
        if(args.quest.Id == (int)QuestId.PA1_MakeDreamMachine) {
            Actor.ForceLoaderCheck();
        }
    }
}
