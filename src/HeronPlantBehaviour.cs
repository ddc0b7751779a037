/*
 * Drives one clickable crop slot of the field from the state that HeronLandBehaviour holds for its
 * HeronPlantInfo index, showing earth, colliders, highlight and one growth model to match. In
 * ReadyToBePlanted it adds a backpack target for its seed, and OnItemPicked then plants the slot
 * and removes one seed from the backpack. A click counts only after a given dialog has finished
 * and within interactionDistance. It either waters the plant, spending a watering-can charge and
 * marking it harvestable, or picks the fruit into the backpack and resets the slot to Planted.
 * Model changes run as an iTween scale-out, then SwitchModels, then a scale-in.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class HeronPlantBehaviour : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// These values double as actor object ids: PickFruit looks up the fruit actor by the cast
    /// number.
    /// </summary>
    public enum FruitType
    {
        Corn = 880,
        Pea = 881,
        Potato = 882,
        Leek = 883,
        Chicory = 884
    } 
    
    /// <summary>
    /// Object id of the watering-can actor looked up in the backpack.
    /// </summary>
    private static readonly int WateringCanId = 120;
    
    public ActorId seedItem;

    public float interactionDistance = 2;

    public Transform phasesParent;
    public GameObject fruitObject;
    public FruitType fruitType = FruitType.Corn;
    public GameObject wateringCanPrefab;
    public GameObject earth;

    public AudioClip wateringAudio;
    public AudioClip harvestAudio;

    private static readonly float scaleOutTime = 0.2f;
    private static readonly float scaleInTime = 0.5f;
    private static readonly float dissapearTime = 5f;
    private static readonly float bucketPourDelay = 3f;

    private GameObject wateringCanInstance;
    private Animation wateringCanAnim;

    /// <summary>
    /// True while the watering animation runs; OnClick ignores clicks until it clears.
    /// </summary>
    private bool animatingGrow;

    private BackpackItemTarget target;
    
    private HeronLandBehaviour _land;
    private HeronPlantInfo _info;
    
    private HeronLandBehaviour HeronsLand
    {
        get
        {
            if (_land == null)
            {
                _land = FindObjectOfType<HeronLandBehaviour>();
            }
            return _land;
        }
    }

    private HeronPlantInfo PlantInfo
    {
        get
        {
            if (_info == null)
            {
                _info = gameObject.GetComponent<HeronPlantInfo>();
            }
            return _info;
        }
    }

    /// <summary>
    /// Relies on the enum order, so Planted and ReadyToBeHarvested both count as planted.
    /// </summary>
    private bool IsPlanted
    {
        get
        {
            var slot = HeronsLand.GetStateAt(PlantInfo.index);
            return slot >= HeronLandBehaviour.LandSlotState.Planted;
        }
    }

    private Actor Actor
    {
        get { return GetComponent<ActorInfo>().Actor; }
    }
    
    /// <summary>
    /// An AudioSource is added here because the watering and harvest code fetch one with
    /// GetComponent and play on it.
    /// </summary>
    private IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        if (GetComponent<AudioSource>() == null)
        {
            gameObject.AddComponent<AudioSource>();
        }

        if (GetComponent<SoundEffect>() == null)
        {
            gameObject.AddComponent<SoundEffect>();
        }
    }

    /// <summary>
    /// Earth, colliders and highlight are on only for Planted and ReadyToBeHarvested.
    /// ReadyToBePlanted additionally gets a seed target.
    /// </summary>
    public void UpdateState()
    {
        switch (HeronsLand.GetStateAt(PlantInfo.index))
        {
            case HeronLandBehaviour.LandSlotState.FullOfWeed:
            case HeronLandBehaviour.LandSlotState.ReadyToBeWeeded:
            case HeronLandBehaviour.LandSlotState.Clear:
                SetEarthEnabled(false);
                EnableColliders(false);
                EnableHighlight(false);
                break;
            case HeronLandBehaviour.LandSlotState.ReadyToBePlanted:
                SetEarthEnabled(false);
                EnableColliders(false);
                EnableHighlight(false);
                CreateTarget();
                break;
            case HeronLandBehaviour.LandSlotState.Planted:
                SetEarthEnabled(true);
                EnableColliders(true);
                EnableHighlight(true);
                break;
            case HeronLandBehaviour.LandSlotState.ReadyToBeHarvested:
                SetEarthEnabled(true);
                EnableColliders(true);
                EnableHighlight(true);
                break;
        }
        SwitchModels();
    }

    public void SetEarthEnabled(bool e)
    {
        earth.SetActive(e);
    }

    private void EnableColliders(bool enabled)
    {
        // Uses the children named "Collision" and "General"; the true argument also includes
        // colliders on inactive children.
        var collision = gameObject.FindChild("Collision");
        var capsuleCols = collision.GetComponentsInChildren<CapsuleCollider>(true);
        foreach (var c in capsuleCols)
        {
            c.enabled = enabled;
        }

        var general = gameObject.FindChild("General");
        var boxCols = general.GetComponentsInChildren<BoxCollider>(true);
        foreach (var c in boxCols)
        {
            c.enabled = enabled;
        }
    }

    private void EnableHighlight(bool enabled)
    {
        // Adds or removes the highlight only when needed, so repeated calls leave at most one.
        var highlight = gameObject.GetComponent<ActorHighlight>();
        if (enabled && highlight == null)
        {
            gameObject.AddComponent<ActorHighlight>();
        }
        else if (!enabled && highlight != null)
        {
            Destroy(highlight);
        }
    }

    public void CreateTarget()
    {
        // Prevents stacking targets across repeated UpdateState calls and offering seed to a slot
        // that is already sown.
        if (target != null)
        {
            return;
        }
        if (IsPlanted)
        {
            return;
        }
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(GetComponent<ActorInfo>().UseIconAnchor, seedItem);
    }

    /// <summary>
    /// Removes the target, marks the slot planted (which also opens the slot below) and removes one
    /// seed of this kind from the backpack, all in the picker's request.
    /// </summary>
    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);
        HeronsLand.PlantAt(PlantInfo.index, ipp.ssr);
        GameController.Story.BackPack.Remove(GameController.Story.BackPack.GetFirstActorByObjectId(seedItem).Id, ipp.ssr);
    }

    /// <summary>
    /// Requires the sowing dialog to be finished, no watering in progress and the player within
    /// interactionDistance. A harvestable slot is picked; every other state goes to watering, where
    /// GrowPlantAt advances only Planted slots.
    /// </summary>
    public void OnClick()
    {
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HeronZaaiEnOogst))
        {
            return;
        }
        if (animatingGrow || Vector3.Distance(MonoSingleton<GameController>.Instance. Player.transform.position, transform.position) > interactionDistance)
        {
            return;
        }
        if (HeronsLand.GetStateAt(PlantInfo.index) != HeronLandBehaviour.LandSlotState.ReadyToBeHarvested)
        {
            GrowPlant();
        }
        else
        {
            PickFruit();
        }
    }

    private void GrowPlant()
    {
        var actor = GameController.Story.BackPack.GetFirstActorByObjectId(WateringCanId);
        if (actor == null)
        {
            PlayerOneliners.SpeakOneliner(OnelinerCatagory.HasNoWateringcan);
            return;
        }
        // A can with 0 charges is refused; otherwise one charge is spent. The slot, this plant's
        // actor and the can's actor are then saved together in one request.
        var charges = (int) actor.State.GetNumber("charges");
        if (charges == 0)
        {
            PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan);
            return;
        }
        actor.State.SetNumber("charges", charges - 1);
        var ssr = new StateSaveRequest();
        HeronsLand.GrowPlantAt(PlantInfo.index, ssr);
        ssr.Add(Actor.State);
        ssr.Add(actor.State);
        ssr.Execute();
        
        StartCoroutine(AnimateGrowingPlant());
    }

    private IEnumerator AnimateGrowingPlant()
    {
        animatingGrow = true;

        // The can is created once, placed at this plant's origin, and afterwards only shown and
        // hidden.
        if (wateringCanInstance == null)
        {
            wateringCanInstance = Instantiate(wateringCanPrefab);
            wateringCanInstance.transform.parent = gameObject.transform;
            wateringCanInstance.transform.localPosition = Vector3.zero;
            wateringCanAnim = wateringCanInstance.GetComponentInChildren<Animation>();
        }
        wateringCanInstance.gameObject.SetActive(true);

        var audioSource = GetComponent<AudioSource>();
        audioSource.PlayOneShot(wateringAudio);
        // Waits bucketPourDelay (3 s) into the pour before swapping the model. The can stays
        // visible until its animation stops, and only then are clicks accepted again.
        yield return new WaitForSeconds(bucketPourDelay);

        AnimateModelSwitch();

        while (wateringCanAnim.isPlaying)
        {
            yield return null;
        }
        wateringCanInstance.gameObject.SetActive(false);
        animatingGrow = false;
    }

    private void PickFruit()
    {
        // Adds a new duplicate of the fruit type's actor to the backpack, returns the slot to
        // Planted, and saves both in one request.
        var fruitstory = GameController.Story.ActorMan.FindActorByObjectId((int) fruitType);
        var fruit = GameController.Story.ActorMan.CreateDuplicate(fruitstory.Id, string.Empty, string.Empty, string.Empty);
        var ssr = new StateSaveRequest();
        fruit.AddToBackPack(ssr);
        HeronsLand.PickFruitAt(PlantInfo.index, ssr);
        ssr.Add(Actor.State);
        ssr.Execute();
        
        // Shrinks the growth models to near zero over dissapearTime (5 s), then ResetPlant
        // restores the fruit object and animates back in. The slot is Planted by then, so
        // SwitchModels shows model "0".
        iTween.ScaleTo(phasesParent.gameObject, iTween.Hash(
            iTweenX.scale, Vector3.one*0.0001f, 
            iTweenX.time, dissapearTime, 
            iTweenX.easeType, iTween.EaseType.easeInQuad, 
            iTweenX.onComplete, "ResetPlant",
            iTweenX.onCompleteTarget, gameObject));
        fruitObject.SetActive(false);
        Actions.PressedButtonAction("CollectedCrop");
        
        GetComponent<AudioSource>().PlayOneShot(harvestAudio);
    }

    private void ResetPlant()
    {
        fruitObject.SetActive(true);

        AnimateModelSwitch();
    }

    private void AnimateModelSwitch()
    {
        ScaleOut();
    }

    private void ScaleOut()
    {
        // Shrinks over scaleOutTime (0.2 s), and completion runs SwitchModels, which ends with
        // ScaleIn (0.5 s), so a full swap takes about 0.7 s.
        iTween.ScaleTo(phasesParent.gameObject, iTween.Hash(iTweenX.scale, Vector3.one * 0.00001f, iTweenX.easeType, iTween.EaseType.easeOutSine,
            iTweenX.time, scaleOutTime, iTweenX.onComplete, "SwitchModels", iTweenX.onCompleteTarget, gameObject));
    }

    private void SwitchModels()
    {
        // Activates only the child named "3" when the slot is harvestable, and the child named "0"
        // for any other state; all other children are hidden.
        var planted = HeronsLand.GetStateAt(PlantInfo.index) == HeronLandBehaviour.LandSlotState.ReadyToBeHarvested;
        var nameOfModel = planted ? "3" : "0";
        foreach (Transform t in phasesParent)
        {
            t.gameObject.SetActive(t.name == nameOfModel);
        }

        ScaleIn();
    }

    private void ScaleIn()
    {
        iTween.ScaleTo(phasesParent.gameObject,
            iTween.Hash(iTweenX.scale, Vector3.one, iTweenX.time, scaleInTime));
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }
}
