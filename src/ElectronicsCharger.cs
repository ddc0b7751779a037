/*
 * Keeps a BackpackItemTarget on this object that accepts the chargeable backpack items, and
 * rebuilds it on enable and on every backpack change. Each rebuild cancels the pending check,
 * waits for story state, destroys the old target, and adds a new one only when chargeable items
 * exist. OnItemPicked sets the item's charge to its maxcharge, or to DefaultMaxCharge without one.
 * It then adds the state to the supplied save request, broadcasts ItemCharged, runs the OnCharged
 * hook and rebuilds.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class ElectronicsCharger : MonoBehaviour
{
    public static readonly int DefaultMaxCharge = 100;

    private BackpackItemTarget target;

    private Coroutine checkRoutine;

    public string anchor;

    public void OnEnable()
    {
        RestartCheckForChargeables();

        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    public void OnDisable()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);

        if (target != null)
            Destroy(target);
    }

    private void OnBackpackChanged()
    {
        RestartCheckForChargeables();
    }

    private void RestartCheckForChargeables()
    {
        if (checkRoutine != null) { StopCoroutine(checkRoutine); }
        checkRoutine = StartCoroutine(CheckForChargeables());
    }
    
    private IEnumerator CheckForChargeables()
    {
        while (!GameController.Story.IsStoryStateLoaded) { yield return null; }

        int[] chargeableItems = GameController.Story.BackPack.GetChargeableObjects();

        if (target != null)
        {
            Destroy(target);
            // Destroy takes effect at the end of the frame, so waiting one frame keeps the old and
            // new targets from coexisting.
            yield return null; // provide a frame for the destroy
        }

        if (chargeableItems.Length == 0) { yield break; }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(gameObject.FindChildRecursively(anchor).transform, chargeableItems);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        if (!isActiveAndEnabled) { return; }

        ipp.pickedItem.State.SetNumber("charge", ipp.pickedItem.State.HasValue("maxcharge") ? ipp.pickedItem.State.GetNumber("maxcharge") : DefaultMaxCharge);
        ipp.ssr.Add(ipp.pickedItem.State, false);

        Messenger.Broadcast<Actor>(Messages.ItemCharged, ipp.pickedItem);

        OnCharged();
        RestartCheckForChargeables();
    }

    protected virtual void OnCharged()
    {

    }
}
