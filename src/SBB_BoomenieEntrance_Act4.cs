/*
 * Runs the Boomenie entrance in act 4, handing off to the act 5 component later in the story.
 * Start caches the three waterfall variants and shows the one that matches quest progress. While
 * the waterfall repair quest runs, each backpack change checks whether every trash heap is
 * cleaned. When they all are, it completes the repair condition, shows dirty water and plays a
 * dialog; when that dialog ends, it assigns the ostrich foam egg quest.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_BoomenieEntrance_Act4 : SBB_BoomenieEntranceBehaviour {
    private void Awake()
    {
        // Subscribed in Awake, so backpack changes are heard from the start. OnDestroy removes the
        // listener, including when Start destroys this component on hand-off.
        Messenger.AddListener(Messages.BackPackChanged, new Callback(OnBackPackChanged));
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(OnBackPackChanged));
    }

    private IEnumerator Start()
    {
        if (GameController.Story.CurrentAct > 4)
        {
            gameObject.AddComponent<SBB_BoomenieEntrance_Act5>();
            Destroy(this);
            yield break;
        }

        InitializeBoomenieEntrance();
        SetBeehiveCollider(false);
        SetFlowerCollider(false);
        // The waterfall children are cached before the wait for story state, so the Activate
        // methods can use them as soon as the quest check below runs.
        GameObject waterfall = GameObject.Find(waterStates);
        dryWater = waterfall.FindChild(DryWaterfall);
        dirtyWater = waterfall.FindChild(DirtyWaterfall);
        cleanWater = waterfall.FindChild(CleanWaterfall);

        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        StateSaveRequest ssr = new StateSaveRequest();
        TrySetForSale(InstanceIds.VanjewelsteCement, ssr);
        TrySetForSale(InstanceIds.FunnyNuts, ssr);
        TrySetForSale(InstanceIds.SunFlowerPit, ssr);
        TrySetForSale(InstanceIds.PMDBag, ssr);
        // Checked from the latest stage to the earliest. A save with both quests completed shows
        // clean water, one with only the repair done shows dirty water, and any other save shows
        // dry.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg))
            ActivateCleanWater();
        else if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
            ActivateDirtyWater();
        else
            ActivateDryWater();
        GameController.Story.Storage.ActivateItemSpawning(ActorId.Raisin, ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Each of these three setters leaves exactly one waterfall child active. They rely on Start
    /// having cached the objects.
    /// </summary>
    public void ActivateCleanWater()
    {
        dryWater.SetActive(false);
        dirtyWater.SetActive(false);
        cleanWater.SetActive(true);
    }

    public void ActivateDirtyWater()
    {
        dryWater.SetActive(false);
        dirtyWater.SetActive(true);
        cleanWater.SetActive(false);
    }

    public void ActivateDryWater()
    {
        dryWater.SetActive(true);
        dirtyWater.SetActive(false);
        cleanWater.SetActive(false);
    }
    
    private void OnBackPackChanged()
    {
        // Reacts only after the repair quest is assigned and until its follow-up dialog has
        // finished; after that, backpack changes are ignored.
        if (GameController.Story.QuestMan.IsAssigned(QuestId.BA4_RepairWaterfall) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_FamilieVanKwakGeeftMissie))
        {
            // Lazy query: actors are fetched by state id only as Any walks the list, and Any stops
            // at the first heap that is not cleaned.
            IEnumerable<Actor> heaps = InstanceIds.TrashHeaps.Select((string id) => GameController.Story.ActorMan.GetActorByStateId(id));
            // Example: with three heaps all flagged isCleaned, Any finds no uncleaned heap and the
            // block runs. A single uncleaned heap skips it.
            if (!heaps.Any((Actor heap) => !heap.State.GetBool("isCleaned")))
            {
                StateSaveRequest ssr = new StateSaveRequest();
                GameController.Story.QuestMan.CompleteCondition(QuestId.BA4_RepairWaterfall, QuestConditions.BA4_RepairWaterfall.ReapairedWaterfall, ssr);
                // The water change, the dialog listener and the dialog start all wait for
                // Execute's callback, so they follow the saving of the completed condition.
                ssr.Execute(delegate (StateSaveRequest result)
                {
                    ActivateDirtyWater();
                    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(DialogFinished));
                    GameController.Story.DialogMan.StartDialog(DialogNames.BA4_FamilieVanKwakGeeftMissie);
                });
            }
        }
    }

    private void DialogFinished(DialogMessageArgs args)
    {
        // Any other dialog ending is ignored, and the listener stays subscribed.
        if (args.dialog != DialogNames.BA4_FamilieVanKwakGeeftMissie)
            return;
        // The quest assignment is saved through the request carried by the dialog message. The
        // listener is then removed, so the assignment happens once per subscription.
        GameController.Story.QuestMan.AssignQuest(QuestId.BA4_OstrichFoamEgg, args.ssr, null);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(DialogFinished));
    }

    /// <summary>
    /// Static, so these fields are shared by all instances and outlive the scene; Start reassigns
    /// them on each load.
    /// </summary>
    private static GameObject dryWater;
    private static GameObject cleanWater;
    private static GameObject dirtyWater;

    private const string trashName = "TrashHeap";
}
