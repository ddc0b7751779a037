/*
 * Norman, at the helicopter platform, gives five iron drums through a highlighted click dialog
 * while the backpack holds none, and then his behaviour is cleared. Which dialog plays depends on
 * whether the order dialog has finished, and each one forces the loader to re-evaluate when it
 * ends. The chain moves to the dispose-of-waste loader once the purify-ice-river quest is
 * completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Norman_BuyBarrels_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Norman_DisposeOfWaste_Loader"; }
    }

    protected override bool ActiveInStory
    {
        // This depends on the backpack, not on a quest. After the drums are given it turns false,
        // and it turns true again if no IronDrum remains there.
        get { return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.IronDrum); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Marché cosmique
        //Point d'apparition * NormanHelicopterPlatformIdleSpawn
        //Comportement * SBA_Norman_BuyBarrels_Loader
        //Dialogue en clic * AA5_NormanIronDrumsArrived
        //  Dialogue en clic * AA5_NormanBuyIronDrums
        //	Ajouter l’objet * IronDrum (x5)
        //Ne jamais mettre la surbillance pendant un dialogue * Vrai
        //Méthode d’évaluation lors de la fin d’un dialogue * Forcer Loader

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquarieCosmicMountain;
        ActorState.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

            // If the order dialog has finished, the drums-arrived line plays. Otherwise the buy
            // line plays. Both give the same drums.
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_NormanOrderIronDrums))
            {
                behaviourParams.OnClickDialog = DialogNames.AA5_NormanIronDrumsArrived;

            }
            else
            {
                behaviourParams.OnClickDialog = DialogNames.AA5_NormanBuyIronDrums;
            }

            // Each call gives one drum, so these five calls give five drums. To change the count,
            // add or remove calls.
            behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.IronDrum);
            behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.IronDrum);
            behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.IronDrum);
            behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.IronDrum);
            behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.IronDrum);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
