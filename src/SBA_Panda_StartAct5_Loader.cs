using UnityEngine;

/// <summary>
/// Panda only testifies while the baby dragon quest is in progress; before assignment and after
/// completion it has no interaction.
/// </summary>
public class SBA_Panda_StartAct5_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_RescueBabyDragon) && !QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Marché cosmique
        //Point d'apparition * PandaBearIdleSpawn
        //Comportement * SBA_Panda_StartAct5_Loader

        //Dialogue en clic * AA5_PandaBearTestifies
        //Surbillance dès le début si le dialogue n’est pas complété
        //Ne jamais mettre la surbillance pendant un dialogue à Vrai
        //Destination si un objet ne provoque pas de dialogue * -
        //Destination si toutes les conditions sont remplies * -

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquarieCosmicMountain;
        ActorState.SpawnPoint = "PandaBearIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA5_PandaBearTestifies;
            // Highlight shows only until the testimony has been heard once, but the dialog stays
            // clickable.
            behaviourParams.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_PandaBearTestifies);
            behaviourParams.DisableHighlightOnDialog = true;
        }
        else
        {
            ActorState.CurrentBehaviour = string.Empty;
        }
    }
}
