/*
 * Keeps the MadameQ actor at her ship spawn in the Jangwa scene and gives her a click dialog about
 * the telepolser while the telepolser is not in the backpack and its quest is not completed. The
 * highlight stays on until that dialog has been finished once. It hands off to the "with lamas"
 * loader when both the time-thermos and the telepolser quests are completed. Awake subscribes to
 * quest-completed messages and OnDestroy unsubscribes, so completing the time-thermos quest
 * reinitializes the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_SaysYouCanGetTelepolserFromOffice_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_MadameQ_WithLamas_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            // Both conditions must hold, so holding the telepolser or having completed its quest
            // is enough to make the actor inactive.
            return !GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.Telepolser) &&
                   !QuestMan.IsCompleted(QuestId.PA2_GetTelepolserForElov);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne) &&
                   QuestMan.IsCompleted(QuestId.PA2_GetTelepolserForElov);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MadameQShipSpawn";
        if (ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA2_MQGetTelepolserFromOffice;
            // Reading the dialog state on each apply means the highlight is on only while that
            // dialog is unfinished; once it is finished, a later apply starts unhighlighted.
            parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_MQGetTelepolserFromOffice);
            parameters.DisableHighlightOnDialog = true;
        }
        else
        {
            // When inactive, the actor keeps the scene and spawn set above but has no behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Only the time-thermos quest is watched here, although IsReadyForNextBehaviour also needs
        // the telepolser quest.
        if (args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
        {
            Actor.ForceInitialize();
        }
    }
}
