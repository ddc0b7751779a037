/*
 * Places Raven at her Jangwa spawn with a click dialog that is evaluated with ForceLoader after it
 * plays. While the dismantle-thermos quest is unassigned, the dialog also assigns that quest and
 * the actor starts highlighted. After assignment, clicking replays the dialog without assigning
 * the quest again or highlighting. Completing the quest forces a loader check so the hand-off to
 * the use-shrine loader happens right away.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_Raven_WantsYouToDismantleTheTimeThermos_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Raven_WantsYouToUseShrine_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne); }
        }

        protected override bool ActiveInStory
        {
            get { return !QuestMan.IsAssigned(QuestId.PA2_DismantleTimeThermosOne); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "RavenSpawn";
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA2_RavenGivesQuestDismantleTimeThermos;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            // Only the quest assignment and the highlight depend on ActiveInStory; the dialog and
            // its evaluation method are set in both cases.
            if (ActiveInStory)
            {
                parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_DismantleTimeThermosOne);
                parameters.HighlightOnStart = true;
                parameters.DisableHighlightOnDialog = true;
            }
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
            if (args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
            {
                Actor.ForceLoaderCheck();
            }
        }
    }
