/*
 * Ape Olek waits for a waterbag: until PA4_ApeOlekUseIconWaterbag is finished, parameters make
 * using the waterbag run that dialog, remove the bag and complete the Ape condition of
 * PA4_DistributeWaterBags. It readies the sleeping loader once Bear Massis's sleeping flag is set,
 * and FellAsleepMessage forces the actor to initialize.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_ApeOlek_WaitingForWater_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get { return "SBP_ApeOlek_Sleeping_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return SBP_BearMassis_Gatekeeper.WentToSleep; }
    }

    protected override bool ActiveInStory {
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_ApeOlekUseIconWaterbag); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ApeOlekSpawn";
        if (ActiveInStory) {
            DefaultStoryBehaviourParameters sbParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            sbParams.UseIconItem          = ActorId.Waterbag;
            sbParams.OnClickDialog        = DialogNames.PA4_ApeOlekOnClickWaterbag;
            sbParams.OnItemDialog         = DialogNames.PA4_ApeOlekUseIconWaterbag;
            sbParams.ActionsOnItem.AddItemToRemove(ActorId.Waterbag);
            sbParams.ActionsOnItem.SetConditionToComplete(QuestId.PA4_DistributeWaterBags, QuestConditions.PA4_DistributeWaterBags.Ape);
            sbParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        } else {
            // After the waterbag dialog, scene and spawn stay set; only the behaviour is cleared.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    //DYNAMIC LOADING

    void Awake()
    {
        Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    /// <summary>
    /// FellAsleepMessage carries no arguments, so every broadcast of it triggers this.
    /// </summary>
    private void OnFellAsleep() {
        Actor.ForceInitialize();
    }
}
