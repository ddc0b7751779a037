/*
 * Places Raven at her Jangwa spawn and, once all three of the telepolser, cocktail and
 * find-serpent quests are completed, gives her the timelock dialog. The highlight stays on until
 * that dialog is finished. Until then the behaviour is cleared. Awake subscribes to quest
 * completion so that finishing any one of the three forces a loader check and ActiveInStory is
 * re-read. The hand-off to the act 3 loader waits until the story act is above 2.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_Raven_WantsYouToUseShrine_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Raven_StartAct3_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return GameController.Story.CurrentAct > 2; }
        }

        protected override bool ActiveInStory
        {
            // Every one of the three quests must be completed; with any one open, the actor gets
            // no behaviour.
            get { return QuestMan.IsCompleted(QuestId.PA2_GetTelepolserForElov) && QuestMan.IsCompleted(QuestId.PA2_MakeJangwaCocktailDenzell) && QuestMan.IsCompleted(QuestId.PA2_FindRainbowSerpent); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "RavenSpawn";
            if (ActiveInStory)
            {
                var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
                parameters.OnClickDialog = DialogNames.PA2_RavenTimelock_active;
                parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_RavenTimelock_active);
                parameters.DisableHighlightOnDialog = true;
            }
            else
            {
                Actor.State.CurrentBehaviour = string.Empty;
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
            // Each of the three completions triggers a check because any of them can be the last.
            // For example, with the telepolser and serpent quests done, completing the cocktail
            // quest makes the check find all three completed.
            switch (args.quest.Id)
            {
                case (int)QuestId.PA2_GetTelepolserForElov:
                case (int)QuestId.PA2_MakeJangwaCocktailDenzell:
                case (int)QuestId.PA2_FindRainbowSerpent:
                    Actor.ForceLoaderCheck();
                    break;
            }
        }
    }
