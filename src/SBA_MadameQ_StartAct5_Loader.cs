using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Madame Q hands out the TerraMagnetica quest, after which her click dialog stays but does nothing
/// more.
/// </summary>
public class SBA_MadameQ_StartAct5_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA5_GetTerraMagnetica); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_AcceptTerraMagnetica_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Advances on AA5_QuestionMysteriousMonkey, which Kosmon's reveal dialog completes, not on
        // her own quest.
        get { return QuestMan.IsCompleted(QuestId.AA5_QuestionMysteriousMonkey); }
    }

    public override void SetActiveStoryState()
    {

        //AA5
        //Niveau * Bureau de Mado
        //Point d'apparition	* QWorkSpawnWithoutRubblePile

        //Dialogue en clic	* AA5_MQGivesQuestGetTerraMagnetica
        //	Ajouter une quête * AA5_GetTerraMagnetica
        //Méthode d’évaluation lors de la fin d’un dialogue * Forcer Loader
        //Surbillance dès le début quand ActiveInStory
        var ActorState = Actor.State;

        ActorState.CurrentScene = GlobalNames.QOfficeSceneName;
        ActorState.SpawnPoint = "QWorkSpawnWithoutRubblePile";
        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The click dialog is set outside the check, so it can still be replayed after the quest
        // has been given.
        behaviourParams.OnClickDialog = DialogNames.AA5_MQGivesQuestGetTerraMagnetica;
        if (ActiveInStory)
        {
            behaviourParams.HighlightOnStart = true;
            // The quest is only assigned while unassigned, which prevents assigning it twice.
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_GetTerraMagnetica);
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }

    }
}
