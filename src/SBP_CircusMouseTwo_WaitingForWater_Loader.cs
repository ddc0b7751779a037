/*
 * The second circus mouse waits in PlanetapieJismondi for a waterbag during the water distribution
 * quest. Until the use-waterbag dialog has finished, it offers the waterbag interaction; after
 * that it stands with no behaviour. It hands over to the sleeping loader once the gatekeeper bear
 * went to sleep, and the FellAsleep message calls ForceInitialize at that moment.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusMouseTwo_WaitingForWater_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_CircusMouseTwo_Sleeping_Loader";

    public override bool IsReadyForNextBehaviour => SBP_BearMassis_Gatekeeper.WentToSleep;

    /// <summary>
    /// Tied to the use-waterbag dialog, so once that dialog has been finished the mouse falls into
    /// the else branch with an empty behaviour.
    /// </summary>
    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_CircusMouseTwoUseIconWaterbag);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusMouseTwoSpawn";

        if (ActiveInStory)
        {
            var pams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            pams.UseIconItem = ActorId.Waterbag;
            pams.OnClickDialog = DialogNames.PA4_CircusMouseTwoOnClickWaterbag;
            pams.OnItemDialog = DialogNames.PA4_CircusMouseTwoUseIconWaterbag;
            // Handing over the waterbag queues its removal from the backpack and completes the
            // Mouse condition of PA4_DistributeWaterBags.
            pams.ActionsOnItem.AddItemToRemove(ActorId.Waterbag)
                              .SetConditionToComplete(QuestId.PA4_DistributeWaterBags, QuestConditions.PA4_DistributeWaterBags.Mouse);
            pams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }

    void OnFellAsleep()
    {
        Actor.ForceInitialize();
    }
}
