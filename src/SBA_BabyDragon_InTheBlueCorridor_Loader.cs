/*
 * Keeps the baby dragon idle at the ice-sculpture cave spawn in the ice world until act 5, then
 * hands over to its act-5 loader. The ready condition depends only on the act, so an ActChanged
 * listener, added in Awake and removed in OnDestroy, re-initialises the actor whenever the act
 * changes.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BabyDragon_InTheBlueCorridor_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_BabyDragon_StartAct5_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 5;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "BabyDragonIceSculptureCaveIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener(Messages.ActChanged, OnActChanged);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.ActChanged, OnActChanged);
    }

    private void OnActChanged()
    {
        Actor.ForceInitialize();
    }
}
