/*
 * Starts the PA5KickStartPlanet cutscene at PlanetapieJismondi when the quest with id 406
 * completes, with the player placed at the named spawn.
 */
using Lornevel;
using Lornevel.Story;

public class ReturnOriginalFireMonitor : QuestMonitor {
    public override void StartMonitor() {
        base.StartMonitor();
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy() {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args) {
        // The comparison is against the literal id 406, not MonitoredQuest.Id, so only that
        // quest's completion starts the cutscene.
        if (args.quest.Id == 406) {
            UIController.StartCutscene(GlobalNames.PA5KickStartPlanet, GlobalNames.PlanetapieJismondi, "PlayerTimeThiefFinalMinigameSpawn", false);
        }
    }
}
