/*
 * Sets up the Boomenie entrance for act 2, or hands off to the act 3 component when the story is
 * further along. After clearing the blockers and showing the clean waterfall, it waits for story
 * state and then stocks the shop in one batched save. The Luna magnifying glass also depends on a
 * timelock. Awake therefore listens for timelock updates, adds the glass once the lock passes, and
 * then stops listening.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_BoomenieEntrance_Act2 : SBB_BoomenieEntranceBehaviour {
    private bool IsTimelockPassed => MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(Lornevel.Story.TimeLockId.BA2_LunaMagnifyingGlass);

    private IEnumerator Start()
    {
        // Example: in act 4 this adds the act 3 component, which in its own Start adds the act 4
        // one. Only the component matching the current act does the setup.
        if (GameController.Story.CurrentAct > 2)
        {
            gameObject.AddComponent<SBB_BoomenieEntrance_Act3>();
            Destroy(this);
            yield break;
        }

        InitializeBoomenieEntrance();
        SetBeehiveCollider(false);
        SetFlowerCollider(false);
        SetCleanWaterfall();

        // Quest and actor state is read below, so this polls once per frame until the story state
        // has loaded.
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        // Every shop addition is queued into this one request, and Execute saves them together
        // after all are queued.
        StateSaveRequest ssr = new StateSaveRequest();
        TrySetForSale(InstanceIds.SpectrumParfume, ssr);
        TrySetForSale(InstanceIds.RainbowGlasses, ssr);
        SetPlukPluimForSale(ssr);
        SetTinForSale(ssr);
        TryToAddLunaMagnifyingGlass(ssr);
        ssr.Execute();
    }

    private void SetPlukPluimForSale(StateSaveRequest ssr)
    {
        // The pluk pluim is offered only while the magenta mushroom quest is assigned.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA2_PickMagentaMushroom))
            return;
        if (shop.ContainsActor(InstanceIds.PlukPluim))
            return;

        Actor plukPluim = actorMan.GetActorByStateId(InstanceIds.PlukPluim);
        if (plukPluim.State.GetBool("ispurchased"))
            return;

        shop.SetForSale(plukPluim, ssr);
    }

    private void SetTinForSale(StateSaveRequest ssr)
    {
        // The tin is offered whenever the shop lacks it; its purchased flag is not consulted.
        if (shop.ContainsActor(InstanceIds.Tin))
            return;

        Actor tin = actorMan.GetActorByStateId(InstanceIds.Tin);
        shop.SetForSale(tin, ssr);
    }

    private void TryToAddLunaMagnifyingGlass(StateSaveRequest ssr)
    {
        // Needs all three: the moonstones quest assigned, the timelock passed, and the glass not
        // yet in the shop. It then still checks the purchased flag.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA2_FindMoonstones) || !IsTimelockPassed || shop.ContainsActor(InstanceIds.LunaMagnifyingGlass))
            return;
        Actor magnifyingGlass = actorMan.GetActorByStateId(InstanceIds.LunaMagnifyingGlass);
        if (magnifyingGlass.State.GetBool("ispurchased"))
            return;
        shop.SetForSale(magnifyingGlass, ssr);
    }

    private void Awake()
    {
        // Listens only while the timelock is still locked. Awake runs before Start, so this also
        // happens on a component that Start then destroys, and OnDestroy removes the listener
        // again.
        if (!IsTimelockPassed)
            Messenger.AddListener(Messages.UnlockedTimelocksUpdated, new Callback(OnTimelockUpdated));
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, new Callback(OnTimelockUpdated));
    }

    private void OnTimelockUpdated()
    {
        if (!IsTimelockPassed)
            return;
        // Unsubscribes first, so later timelock messages cause no further attempts. The addition
        // gets its own request because Start's request has already been executed.
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, new Callback(OnTimelockUpdated));
        StateSaveRequest saveRequest = new StateSaveRequest();
        TryToAddLunaMagnifyingGlass(saveRequest);
        saveRequest.Execute();
    }
}
