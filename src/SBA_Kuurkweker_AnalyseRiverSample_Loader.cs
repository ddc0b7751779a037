using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Kuurkweker trades the river sample for iron drums once, and goes inert after that.
/// </summary>
public class SBA_Kuurkweker_AnalyseRiverSample_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // Having SheetIronDrums in the backpack means the trade is done. The state then stays
        // inert even if the drums are removed later.
        get { return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SheetIronDrums); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Always false, so this is the last Kuurkweker state in the act.
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        //Niveau * Niveau aquatique
        //Point d'apparition * KuurkwekerSpawn (Te bezig)
        //Comportement * SBA_Kuurkweker_AnalyseRiverSample_Loader

        //Objet en clic * SampleIceRiver
        //Ajouter l’objet * SheetIronDrums
        //Retirer l’objet * SampleIceRiver
        //Surbillance dès le début * Vrai si l’objet n’est pas dans le BackPack
        //Forcer le loader à la fin d’un dialogue en Item * Vrai
        var actorState = Actor.State;
        actorState.CurrentScene = GlobalNames.AquaticLabSceneName;
        actorState.SpawnPoint = "KuurkwekerSpawn";

        if (ActiveInStory)
        {
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.UseIconItem = ActorId.SampleIceRiver;
            behaviourParams.ActionsOnItem.AddItemToGive(ActorId.SheetIronDrums);
            // The sample is taken and the drums given in one item action.
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.SampleIceRiver);
            behaviourParams.HighlightOnStart = true;
            // Forces the loader check after the item dialog, so ActiveInStory is evaluated again
            // straight away.
            behaviourParams.ForceLoaderOnItem = true;
        }
        else
        {
            actorState.CurrentBehaviour = string.Empty;
        }
    }
}
