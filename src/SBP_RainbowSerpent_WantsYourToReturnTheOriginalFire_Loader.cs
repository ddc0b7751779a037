/*
 * While the return-fire quest is unassigned, the serpent at its Jangwa spawn gets a highlighted
 * click dialog. The dialog assigns that quest and completes the FoundSerpent condition of the
 * find-serpent quest. After the dialog the actor is evaluated with ForceLoader, and once the quest
 * is assigned the behaviour is cleared. The hand-off to the act 3 loader waits until the story act
 * is above 2.
 */
using Lornevel;
using Lornevel.Story;

    public class SBP_RainbowSerpent_WantsYourToReturnTheOriginalFire_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_RainbowSerpent_StartAct3_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            get { return GameController.Story.CurrentAct > 2; }
        }

        protected override bool ActiveInStory
        {
            get { return !QuestMan.IsAssigned(QuestId.PA2_ReturnOriginalFire); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "RainbowSerpentSpawn";
            if (ActiveInStory)
            {
                var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
                parameters.OnClickDialog = DialogNames.PA2_RainbowSerpentGivesQuestReturnOriginalFire;
                parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_ReturnOriginalFire);
                parameters.ActionsOnDialog.SetConditionToComplete(QuestId.PA2_FindRainbowSerpent, QuestConditions.PA2_FindRainbowSerpent.FoundSerpent);
                // Inside this branch ActiveInStory is true, so this always turns the highlight on.
                parameters.HighlightOnStart = ActiveInStory;
                parameters.DisableHighlightOnDialog = true;
                // After the dialog assigns the quest, a forced loader evaluation can re-apply this
                // state with ActiveInStory now false.
                parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            }
            else
            {
                Actor.State.CurrentBehaviour = string.Empty;
            }
        }
    }
