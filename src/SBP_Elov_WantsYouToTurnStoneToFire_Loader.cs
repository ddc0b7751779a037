/*
 * Elov stands with Victoria in PlanetapieJismondi and remains in this state until the current act
 * exceeds 4. Until PA4_TurnStoneToFire is assigned, Elov is highlighted and a click plays the
 * dialog that assigns it; after that, Elov has no behaviour.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Elov_WantsYouToTurnStoneToFire_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_Elov_StartAct5_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    /// <summary>
    /// Once the quest is assigned, SetActiveStoryState takes the else branch and clears the
    /// behaviour.
    /// </summary>
    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.PA4_TurnStoneToFire);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ElovWithVictoriaSpawn";

        if (ActiveInStory)
        {
            var pams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            // Always true inside this branch.
            pams.HighlightOnStart = ActiveInStory;
            pams.DisableHighlightOnDialog = true;
            pams.OnClickDialog = DialogNames.PA4_ElovGivesQuestTurnStoneToFire;
            pams.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_TurnStoneToFire);
            pams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
