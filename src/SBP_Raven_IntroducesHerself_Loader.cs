/*
 * Places Raven at the portal spawn in Jangwa with the IntroducesHerself behaviour and a click
 * dialog that assigns the stop-time-thief quest. The highlight stays on only until the intro
 * dialog is finished. Unlike several loaders here, the dialog and behaviour are applied whatever
 * ActiveInStory returns, and only the highlight depends on it. Awake subscribes to quest
 * completion so that finishing the stop-time-thief quest forces a loader check and hands off to
 * the dismantle-thermos loader.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_Raven_IntroducesHerself_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Raven_WantsYouToDismantleTheTimeThermos_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return QuestMan.IsCompleted(QuestId.PA2_StopTimeThiefOne); }
        }

        protected override bool ActiveInStory
        {
            get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_IntroRaven); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "RavenPortalSpawn";
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA2_IntroRaven;
            parameters.HighlightOnStart = ActiveInStory;
            parameters.DisableHighlightOnDialog = true;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_StopTimeThiefOne);
            // Selects the behaviour class that plays the cutscene and starts the battle after this
            // dialog.
            Actor.State.CurrentBehaviour = "SBP_Raven_IntroducesHerself";
        }

        private void Awake()
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }

        private void OnDestroy()
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }

        private void OnQuestCompleted(QuestMessageArgs args)
        {
            if (args.quest.Id == (int)QuestId.PA2_StopTimeThiefOne)
            {
                Actor.ForceLoaderCheck();
            }
        }
    }
