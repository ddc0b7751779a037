/*
 * Stores the state of a 5-by-5 field of crop slots in the current scene's saved state and keeps
 * the scene's plant and weed objects in step with it. The state is one array of LandSlotState
 * numbers. Start waits for the story and actors to be ready, then indexes the scene's plant and
 * weed actors. It then migrates an older "farmdata" array, repairs a fully clear field during the
 * sowing quest, saves both in one request and refreshes the visuals. The public mutators write
 * slots into the scene state and add it to the caller's StateSaveRequest, leaving execution to the
 * caller. Quest assignment rewrites the whole grid, while dialog and backpack events only redraw.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class HeronLandBehaviour : MonoBehaviour
{
    /// <summary>
    /// Declaration order matters: GrowPlantAt and the plant's IsPlanted compare with &gt;= Planted,
    /// so Planted and ReadyToBeHarvested are treated alike.
    /// </summary>
    public enum LandSlotState
    {
        FullOfWeed = 0,
        ReadyToBeWeeded,
        Clear,
        ReadyToBePlanted,
        Planted,
        ReadyToBeHarvested
    }

    /// <summary>
    /// The grid is stored row by row, with index = row * NbColumns + column, so indices 0–4 are the
    /// top row and 20–24 the bottom row.
    /// </summary>
    private const int NbPlants = 25;
    private const int NbColumns = 5;

    private SceneState _sceneState;
    /// <summary>
    /// Key of the per-scene array that holds one LandSlotState number per slot.
    /// </summary>
    private readonly string _arrayKey = "farmdatav2";
    private readonly List<CollectibleWeedItem> _weeds = new List<CollectibleWeedItem>(NbPlants);
    /// <summary>
    /// Holds plant actors by their HeronPlantInfo.index. A slot with no plant in this scene stays
    /// null, and UpdatePlants skips it.
    /// </summary>
    private readonly Actor[] _indexedPlantActors = new Actor[NbPlants];

    private LandSlotState this[int index]
    {
        get { return (LandSlotState) (int) QuestieLandState.GetArrayValue(_arrayKey, index).Number; }
        set { QuestieLandState.SetArrayValue(_arrayKey, index, (int) value); }
    }

    /// <summary>
    /// Resolved lazily from the scene state manager, then cached for the life of this component.
    /// </summary>
    private SceneState QuestieLandState
    {
        get
        {
            if (_sceneState == null)
            {
                _sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
            }
            return _sceneState;
        }
    }
    private IEnumerator Start()
    {
        // The actor lookups below need both the story state and the actors ready, so this yields
        // one frame at a time until they are.
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        var plantActors = GameController.Story.ActorMan.FindActorsByObjectId(ActorId.Plant).Where(actor => actor.State.CurrentScene == "QuestieLand").ToList();
        foreach (var a in plantActors)
        {
            // The index comes from the plant object's parent chain, which ties each actor to its
            // grid slot.
            var hpi = a.ActorInstance.GetComponentInParent<HeronPlantInfo>();
            if (hpi != null)
            {
                _indexedPlantActors[hpi.index] = a;
            }
        }

        var weedActors = GameController.Story.ActorMan.FindActorsByObjectId(ActorId.Weed).Where(actor => actor.State.CurrentScene == "QuestieLand").ToList();
        foreach (var a in weedActors)
        {
            _weeds.Add(a.ActorInstance.GetComponent<CollectibleWeedItem>());
        }
        
        // Conversion must run after the plant actors are indexed, because the post-quest branch
        // reads each plant's plantStage. Conversion and patching share one request that is
        // executed once.
        var ssr = new StateSaveRequest();
        ConvertData(ssr);
        PatchUnseedableGround(ssr);
        ssr.Execute();

        // Visuals are refreshed only after the stored state is final.
        UpdateWeed();
        UpdatePlants();
    }

    /// <summary>
    /// When no old "farmdata" exists and the new array is also missing, 25 zero entries
    /// (FullOfWeed) are created. Otherwise the old data is converted and its key removed, so
    /// conversion happens only once.
    /// </summary>
    private void ConvertData(StateSaveRequest ssr)
    {
        if (!QuestieLandState.HasValue("farmdata"))
        {
            if (!QuestieLandState.HasValue(_arrayKey))
            {
                for (var i = 0; i < 25; i++)
                {
                    QuestieLandState.AddArrayValue(_arrayKey, 0);
                }
            }
            return;
        }

        var farmData = QuestieLandState.GetIntArray("farmdata");
        var newFarmData = new JSONArray();
        for (var i = 0; i < 25; i++)
        {
            newFarmData.Add(0);
        }
        // Before the clean-field quest, each column is walked top-down: slots before the first 1
        // become Clear, the first 1 becomes ReadyToBeWeeded, and the rest FullOfWeed. Example:
        // column 0 with farmData[0]=0 and farmData[5]=1 gives 0 Clear, 5 ReadyToBeWeeded, and 10,
        // 15, 20 FullOfWeed. A column with no 1 becomes entirely Clear.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.QA2_CleanField))
        {
            for (int c = 0; c < NbColumns; c++)
            {
                int i = c;
                for (; i < NbPlants; i += NbColumns)
                {
                    if (farmData[i] == 1)
                    {
                        newFarmData[i] = (int) LandSlotState.ReadyToBeWeeded;
                        break;
                    }
                    newFarmData[i] = (int) LandSlotState.Clear;
                }
                // Steps past the slot set at the break. If the loop ran to the end instead, i is
                // already beyond the grid and nothing more is written.
                i += NbColumns;
                for (; i < NbPlants; i += NbColumns)
                {
                    newFarmData[i] = (int)LandSlotState.FullOfWeed;
                }
            }
            QuestieLandState.SetString("farmdata_converted", "pre_clean_field");
        }
        else
        {
            // After the quest, a 0 marks a sown slot, and its plant's plantStage picks Planted
            // (stage 0) or ReadyToBeHarvested (any other stage). The first nonzero slot in a
            // column becomes ReadyToBePlanted and the slots below it Clear. Example: column 2 with
            // [2]=0 at stage 1 and [7]=1 gives 2 ReadyToBeHarvested, 7 ReadyToBePlanted, and 12,
            // 17, 22 Clear.
            for (int c = 0; c < NbColumns; c++)
            {
                int i = c;
                for (; i < NbPlants; i += NbColumns)
                {
                    if (farmData[i] == 0)
                    {
                        var plantStage = (int) _indexedPlantActors[i].State.GetNumber("plantStage");
                        if (plantStage == 0)
                        {
                            newFarmData[i] = (int) LandSlotState.Planted;
                        }
                        else
                        {
                            newFarmData[i] = (int) LandSlotState.ReadyToBeHarvested;
                        }
                    }
                    else
                    {
                        newFarmData[i] = (int) LandSlotState.ReadyToBePlanted;
                        break;
                    }
                }
                i += NbColumns;
                for (; i < NbPlants; i += NbColumns)
                {
                    newFarmData[i] = (int) LandSlotState.Clear;
                }
            }
            QuestieLandState.SetString("farmdata_converted", "post_clean_field");
        }

        QuestieLandState.SetArray(_arrayKey, newFarmData);
        QuestieLandState.RemoveValue("farmdata");
        ssr.Add(QuestieLandState);
    }

    /// <summary>
    /// Handles a field that is entirely Clear while the sowing quest is assigned, which leaves no
    /// slot to plant in. The "farmdatav2_patched" number counts how often this repair has run.
    /// </summary>
    private void PatchUnseedableGround(StateSaveRequest ssr)
    {
        if (GameController.Story.QuestMan.IsAssigned(QuestId.QA2_SowHarvestCrops) &&
            IsCompletelyClear())
        {
            PrepareFieldForPlanting(ssr);
            QuestieLandState.SetNumber("farmdatav2_patched", QuestieLandState.GetNumber("farmdatav2_patched") + 1);
            Debug.Log("Patched unseedable ground");
        }
    }

    /// <summary>
    /// Harvesting drops the slot back to Planted, so the same plant can be watered and picked
    /// again.
    /// </summary>
    public void PickFruitAt(int index, StateSaveRequest ssr)
    {
        QuestieLandState.SetArrayValue(_arrayKey, index, (int) LandSlotState.Planted);
        ssr.Add(QuestieLandState);
    }

    /// <summary>
    /// Planting opens the slot directly below for planting, so each column is sown from the top
    /// down. Example: planting at 7 makes 12 ReadyToBePlanted. The bottom row (20–24) has nothing
    /// below it.
    /// </summary>
    public void PlantAt(int index, StateSaveRequest ssr)
    {
        QuestieLandState.SetArrayValue(_arrayKey, index, (int) LandSlotState.Planted);
        if (index < NbPlants - NbColumns) // not the last row
        {
            QuestieLandState.SetArrayValue(_arrayKey, index + NbColumns, (int) LandSlotState.ReadyToBePlanted);
        }
        ssr.Add(QuestieLandState);
    }

    /// <summary>
    /// Only Planted or ReadyToBeHarvested slots advance; any other state is left unchanged and
    /// nothing is added to the request.
    /// </summary>
    public void GrowPlantAt(int index, StateSaveRequest ssr)
    {
        var slot = (int) GetStateAt(index);
        if (slot >= (int) LandSlotState.Planted)
        {
            QuestieLandState.SetArrayValue(_arrayKey, index, (int) LandSlotState.ReadyToBeHarvested);
            ssr.Add(QuestieLandState);
        }
    }

    /// <summary>
    /// Mirrors PlantAt: the slot below the cleared one becomes ReadyToBeWeeded, so weeding proceeds
    /// down each column from the top row.
    /// </summary>
    public void RemoveWeedFrom(int index, StateSaveRequest ssr)
    {
        QuestieLandState.SetArrayValue(_arrayKey, index, (int) LandSlotState.Clear);
        if (index < NbPlants - NbColumns)
        {
            QuestieLandState.SetArrayValue(_arrayKey, index + NbColumns, (int) LandSlotState.ReadyToBeWeeded);
        }
        ssr.Add(QuestieLandState);
    }

    /// <summary>
    /// A missing array reads as FullOfWeed, so callers get a state even before Start has seeded or
    /// migrated the data.
    /// </summary>
    public LandSlotState GetStateAt(int index)
    {
        if (!QuestieLandState.HasValue(_arrayKey))
        {
            return LandSlotState.FullOfWeed;
        }
        return (LandSlotState) (int) QuestieLandState.GetArrayValue(_arrayKey, index).Number;
    }

    /// <summary>
    /// Returns true while any slot is in either of the two weed states.
    /// </summary>
    public bool ContainsWeeds()
    {
        for (int i = 0; i < NbPlants; i++)
        {
            var state = GetStateAt(i);
            if (state == LandSlotState.FullOfWeed || state == LandSlotState.ReadyToBeWeeded)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Used by PatchUnseedableGround; any non-Clear slot, including a planted one, makes the result
    /// false.
    /// </summary>
    private bool IsCompletelyClear()
    {
        for (int i = 0; i < NbPlants; i++)
        {
            var state = GetStateAt(i);
            if (state != LandSlotState.Clear)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each plant object re-reads its own slot through GetStateAt.
    /// </summary>
    private void UpdatePlants()
    {
        for (int i = 0; i < NbPlants; i++)
        {
            if (_indexedPlantActors[i] == null)
            {
                continue;
            }
            var go = _indexedPlantActors[i].ActorInstance;
            var hpb = go.GetComponent<HeronPlantBehaviour>();
            hpb.UpdateState();
        }
    }
    
    private void UpdateWeed()
    {
        foreach (var w in _weeds)
        {
            w.UpdateState();
        }
    }

    /// <summary>
    /// Both quests rewrite the entire grid into the request carried by the message. MakeWayForWeed
    /// opens the top row (0–4) for weeding and fills the other 20 slots with weed.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) QuestId.QA2_MakeWayForWeed)
        {
            int i = 0;
            for (; i < NbColumns; i++)
            {
                QuestieLandState.SetArrayValue(_arrayKey, i, (int) LandSlotState.ReadyToBeWeeded);
            }
            for (; i < NbPlants; i++)
            {
                QuestieLandState.SetArrayValue(_arrayKey, i, (int) LandSlotState.FullOfWeed);
            }
            args.ssr.Add(QuestieLandState);

            UpdateWeed();
        }
        else if (args.quest.Id == (int) QuestId.QA2_SowHarvestCrops)
        {
            PrepareFieldForPlanting(args.ssr);
        }
    }

    /// <summary>
    /// Opens the top row for planting and clears the other 20 slots, discarding whatever they held,
    /// then refreshes every weed and plant object.
    /// </summary>
    private void PrepareFieldForPlanting(StateSaveRequest ssr)
    {
        int i = 0;
        for (; i < NbColumns; i++)
        {
            QuestieLandState.SetArrayValue(_arrayKey, i, (int) LandSlotState.ReadyToBePlanted);
        }
        for (; i < NbPlants; i++)
        {
            QuestieLandState.SetArrayValue(_arrayKey, i, (int) LandSlotState.Clear);
        }
        ssr.Add(QuestieLandState);
        
        UpdateWeed();
        UpdatePlants();
    }

    /// <summary>
    /// Listeners added here are removed in OnDestroy, so the messenger keeps no handler of a
    /// destroyed component.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Dialog and backpack events only redraw from the stored state; they change no slot.
    /// </summary>
    private void OnDialogFinished(DialogMessageArgs args)
    {
        UpdateWeed();
        UpdatePlants();
    }

    private void OnBackpackChanged()
    {
        UpdateWeed();
        UpdatePlants();
    }
}
