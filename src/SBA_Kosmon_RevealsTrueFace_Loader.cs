using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Kosmon's confrontation state, which stays interactive only until the reveal dialog has finished
/// once.
/// </summary>
public class SBA_Kosmon_RevealsTrueFace_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // Finishing AA5_KosmonRevealsTrueFace turns this state inert on any later load.
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_KosmonRevealsTrueFace); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Kosmon_StandInMadameQOffice_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {

        // Both quests must be complete to move on. The reveal dialog completes AA2_FindKosmon, but
        // AA5_ClearToxicWaste is completed by Norman's state.
        get { return QuestMan.IsCompleted(QuestId.AA5_ClearToxicWaste) && QuestMan.IsCompleted(QuestId.AA2_FindKosmon); }
    }

    public override void SetActiveStoryState()
    {
        var ActorState = Actor.State;
        //Niveau* Bureau du directeur
        //Point d'apparition* KosmonDirecteursBureauScreenIdleSpawn
        //Dialogue en clic* AA5_KosmonRevealsTrueFace
        //	Mettre la quête en terminé
        //		Pour la quête * AA5_QuestionMysteriousMonkey
        //			Condition * QuestionedMysteriousMonkey
        //		Pour la quête * AA2_FindKosmon
        //			Condition * FoundHim
        //  Ajouter l’objet * TerraMagnetica
        //Surbillance dès le début si la quête est * Ce dialogue n’est pas complété
        // Cacher la surbillance dans le dialogue
        //Méthode d’évaluation lors de la fin d’un dialogue * Forcer Loader

        ActorState.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        ActorState.SpawnPoint = "KosmonDirecteursBureauScreenIdleSpawn";

        // Scene and spawn are set either way, so Kosmon stays in the office after the reveal, only
        // without interaction.
        if (ActiveInStory)
        {
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA5_KosmonRevealsTrueFace;
            behaviourParams.ActionsOnDialog.SetConditionToComplete(QuestId.AA5_QuestionMysteriousMonkey, QuestConditions.AA5_QuestionMysteriousMonkey.QuestionedMysteriousMonkey);
            // Completing AA2_FindKosmon here supplies half of the advance condition above.
            behaviourParams.ActionsOnDialog.SetConditionToComplete(QuestId.AA2_FindKosmon, QuestConditions.AA2_FindKosmon.FoundHim);
            // TerraMagnetica is the item Madame Q's next state accepts from the player.
            behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.TerraMagnetica);
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
            // Forces the loader check right after the dialog, so the advance is evaluated without
            // waiting for a reload.
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            ActorState.CurrentBehaviour = "";
        }
    }
}
