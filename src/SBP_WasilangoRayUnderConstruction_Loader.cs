/*
 * While DesignWasilangoRay is in the backpack and IsFullyConstructed is false, places the actor in
 * EtceteraSceneName with the under-construction behaviour; otherwise clears scene, spawn and
 * behaviour. IsReadyForNextBehaviour always returns false.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_WasilangoRayUnderConstruction_Loader : StoryBehaviourLoader {
    public override bool IsReadyForNextBehaviour {
        get { return false; }
    }

    protected override bool ActiveInStory {
        get {
            BackPack backPack = GameController.Story.BackPack;

            bool hasDesign  = backPack.ContainsActorByObjectId(ActorId.DesignWasilangoRay);
            // Uses the same static parts and count the behaviour class returns, so both agree on
            // completion.
            bool isComplete = SBP_WasilangoFueledInventionUnderConstruction.IsFullyConstructed(Actor.State, SBP_WasilangoRayUnderConstruction.parts, SBP_WasilangoRayUnderConstruction.nbWasilangosNeeded);
            return hasDesign && !isComplete;
        }
    }

    public override void SetActiveStoryState() {
        if (ActiveInStory) {
            Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
            Actor.State.SpawnPoint = "UnderConstructionSpawn";
            Actor.State.CurrentBehaviour = "SBP_WasilangoRayUnderConstruction";
        } else {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    // DYNAMIC LOADING

    void Awake() {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnDestroy() {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args) {
        // Collecting the design is what can turn ActiveInStory true, so only that item triggers a
        // re-evaluation.
        if (args.actor.ActorId == ActorId.DesignWasilangoRay)
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
    }
}
