/*
 * Places Speurneus at his spawn in the Cyrimex school scene with no behaviour until the Metsa
 * shrine gate quest is assigned, then hands off to the fetch-telepolser loader. Awake subscribes
 * to quest-assigned messages and OnDestroy unsubscribes, so assigning that quest reinitializes the
 * actor at once.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_Speurneus_InTheGreenHouse_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Speurneus_WantsYouToFetchATelepolserForElov_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return QuestMan.IsAssigned(QuestId.PA2_OpenGateMetsaShrine); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
            Actor.State.SpawnPoint = "SpeurneusSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }

        private void Awake()
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }

        private void OnDestroy()
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }

        private void OnQuestAssigned(QuestMessageArgs args)
        {
            // Only the shrine gate quest, the one IsReadyForNextBehaviour checks, triggers a
            // reinitialization.
            if (args.quest.Id == (int)QuestId.PA2_OpenGateMetsaShrine)
            {
                Actor.ForceInitialize();
            }
        }
    }
