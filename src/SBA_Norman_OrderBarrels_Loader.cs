using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Norman takes the barrel order, then hides until AA5_QuestionMysteriousMonkey completes and he
/// returns to sell them.
/// </summary>
public class SBA_Norman_OrderBarrels_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Norman_BuyBarrels_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get {return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_NormanOrderIronDrums); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA5_QuestionMysteriousMonkey); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Marché cosmique
        //Point d'apparition * NormanHelicopterPlatformIdleSpawn
        //Comportement * SBA_Norman_OrderBarrels_Loader
        //Dialogue en clic * AA5_NormanOrderIronDrums
        //Surbillance dès le début si AA5_NormanOrderIronDrums n’est pas complété
        //Ne jamais mettre la surbillance pendant un dialogue * Vrai
        //Méthode d’évaluation lors de la fin d’un dialogue * Forcer initialisation
        //Destination si un dialogue n’est pas suffisant * SBA_Norman_BuyBarrels_Loader

        if(ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
            Actor.State.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA5_NormanOrderIronDrums;
            // Always true here, because this code only runs when ActiveInStory is true.
            behaviourParams.HighlightOnStart = ActiveInStory;
            behaviourParams.DisableHighlightOnDialog = true;
            // Re-initialising after the dialog makes ActiveInStory false, which removes Norman
            // from the scene at once.
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceInitialize;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
            // After ordering, Norman is taken out of every scene, not just left without
            // interaction.
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
        }
    }
}
