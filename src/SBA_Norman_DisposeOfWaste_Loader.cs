/*
 * Norman, at the helicopter platform, takes the toxic waste. While clear-toxic-waste is not
 * completed, using ToxicWaste on him plays the transport dialog, removes five ToxicWaste and
 * completes that quest's condition; afterwards his behaviour is empty. Readiness is always false,
 * so this is his last state in the chain.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Norman_DisposeOfWaste_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // Completing the quest through the item actions below turns this false, which drops the
        // interaction on the next evaluation.
        get { return !QuestMan.IsCompleted(QuestId.AA5_ClearToxicWaste); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Marché cosmique
        //Point d'apparition * NormanHelicopterPlatformIdleSpawn
        //Comportement * SBA_Norman_DisposeOfWaste_Loader
        //Objet en clic * ToxicWaste
        //	Retirer l’objet * ToxicWaste (x5)
        //	Dialogue en Item * AA5_NormanTransportIronDrums
        //Ne jamais mettre la surbillance pendant un dialogue * Vrai

        var ActorState = Actor.State;
        ActorState.CurrentScene = GlobalNames.AquarieCosmicMountain;
        ActorState.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;

            behaviourParams.UseIconItem = ActorId.ToxicWaste;
            behaviourParams.OnItemDialog = DialogNames.AA5_NormanTransportIronDrums;
           

            // One use of the item triggers all five removals, one ToxicWaste per call.
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.ToxicWaste);
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.ToxicWaste);
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.ToxicWaste);
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.ToxicWaste);
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.ToxicWaste);

            // This condition completes the clear-toxic-waste quest, which is also what Kosmon's
            // reveals-true-face loader waits for.
            behaviourParams.ActionsOnItem.SetConditionToComplete(QuestId.AA5_ClearToxicWaste, QuestConditions.AA5_ClearToxicWaste.ClearedToxicWaste);


        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
