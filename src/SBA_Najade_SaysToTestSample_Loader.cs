using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Najade tells the player to test the sample, and advances once the drums from Kuurkweker are in
/// the backpack.
/// </summary>
public class SBA_Najade_SaysToTestSample_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        // This is met on another actor's item trade, not on Najade's, so the ItemCollected
        // listener below re-runs the check.
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SheetIronDrums); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_GivesQuestClearToxicWaste_Loader"; }
    }

    public override void SetActiveStoryState()
    {
        //Niveau * Niveau aquatique
        //Point d'apparition * NajadeChemlabIdleSpawn (context)
        //Comportement * SBA_Najade_SaysToTestSample_Loader

        //Dialogue en clic * AA5_NajadeAnalyseSampleIceRiver
        //Surbillance dès le début * Vrai
        //Ne jamais mettre la surbillance pendant un dialogue * Vrai

        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeChemlabIdleSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA5_NajadeAnalyseSampleIceRiver;
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
    }

    // Actor forcing doesn't work - when passing through story loaders, new iteration of behaviour is created after the first loader has been processed
    // Forcing then is always done on the old iteration and not the one that actually executes the loader 
    // Hence, we catch the event ourselves.
    void Awake()
    {
        // Every item collected triggers a check, whichever item it is.
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, CheckLoader);        
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, CheckLoader);
    }

    void CheckLoader(ActorMessageArgs args)
    {
        // Re-evaluates IsReadyForNextBehaviour on the instance that is actually executing.
        Actor.ForceLoaderCheck();
    }
}
