/*
 * Places Salvator at his frozen spawn in Jangwa with the frozen behaviour, and names the rainbow
 * serpent loader as his next state. A QuestCompleted listener, added in Awake and removed in
 * OnDestroy, re-initializes him when the dismantle quest completes, which is the quest his
 * readiness check waits on.
 */
using Lornevel;
using Lornevel.Story;

    /// <summary>
    /// Salvator stands frozen until the first time thermos is dismantled.
    /// </summary>
    public class SBP_Salvator_StartAct2_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Salvator_WantsYouToFindTheRainbowSerpent_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            // Only completion counts here, so having the dismantle quest merely assigned leaves
            // him frozen.
            get { return QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "SalvatorFrozenSpawn";
            // Set without any ActiveInStory check, so every initialization in this state loads the
            // frozen behaviour.
            Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
        }

        private void Awake()
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        }

        private void OnDestroy()
        {
            // Mirrors the Awake registration so the messenger no longer calls this loader after it
            // is destroyed.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        }

        /// <summary>
        /// The dismantle completion re-initializes him, so he unfreezes at once.
        /// </summary>
        private void OnQuestComplete(QuestMessageArgs args)
        {
            if (args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
            {
                Actor.ForceInitialize();
            }
        }
    }
