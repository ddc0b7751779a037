/*
 * Places Raven at the portal spawn in Jangwa with no behaviour until the Metsa shrine gate quest
 * is completed, then hands off to the intro loader. Awake subscribes to quest-completed messages
 * and OnDestroy unsubscribes, so completing that quest forces a loader check at once.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_Raven_StartAct2_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Raven_IntroducesHerself_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return QuestMan.IsCompleted(QuestId.PA2_OpenGateMetsaShrine); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "RavenPortalSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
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
            if (args.quest.Id == (int)QuestId.PA2_OpenGateMetsaShrine)
            {
                // Only the quest that IsReadyForNextBehaviour reads triggers a check; other
                // completions are ignored.
                Actor.ForceLoaderCheck();
            }
        }
    }
