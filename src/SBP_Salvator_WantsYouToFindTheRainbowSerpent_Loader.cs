/*
 * While the find-serpent quest is unassigned, Salvator at his Jangwa spawn gets a highlighted
 * click dialog that assigns that quest. After the dialog he is evaluated with ForceLoader, and
 * once the quest is assigned his behaviour is cleared. The hand-off to the act 3 loader waits
 * until the story act is above 2.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_Salvator_WantsYouToFindTheRainbowSerpent_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Salvator_StartAct3_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return GameController.Story.CurrentAct > 2; }
        }

        protected override bool ActiveInStory
        {
            get { return !QuestMan.IsAssigned(QuestId.PA2_FindRainbowSerpent); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "SalvatorSpawn";
            if (ActiveInStory)
            {
                var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
                parameters.OnClickDialog = DialogNames.PA2_SalvatorGivesQuestFindRainbowSerpent;
                parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_FindRainbowSerpent);
                parameters.HighlightOnStart = true;
                parameters.DisableHighlightOnDialog = true;
                // A forced loader evaluation after the dialog lets the newly assigned quest turn
                // ActiveInStory false.
                parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            }
            else
            {
                Actor.State.CurrentBehaviour = string.Empty;
            }
        }
    }
