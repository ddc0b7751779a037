using System.Collections;
using Lornevel.Story;
using Lornevel;
using UnityEngine;

/// <summary>
/// Weed patch on a heron land slot, raked away by clicking while the slot is ReadyToBeWeeded; each
/// removal can also complete the field-cleaning quest.
/// </summary>
public class CollectibleWeedItem : StoryBehaviour {

    WeedBehaviour _info;
    WeedBehaviour WeedInfo
    {
        get
        {
            if (_info == null) { _info = gameObject.GetComponent<WeedBehaviour>(); }
            return _info;
        }
    }

    HeronLandBehaviour _land;
    HeronLandBehaviour HeronsLand
    {
        get
        {
            if (_land == null) { _land = FindObjectOfType<HeronLandBehaviour>(); }
            return _land;
        }
    }

    /// <summary>
    /// Set while AnimateRaking runs so a second click cannot start another rake or add a second
    /// weed to the backpack.
    /// </summary>
    bool isWeeding = false;

    readonly float minScale = 0.65f;
    readonly float maxScale = 1.15f;

    protected override void DoInit()
    {
        // The X scale is only ever +1 or -1, so it just mirrors the patch at random; Y and Z get a
        // random size between 0.65 and 1.15.
        gameObject.transform.localScale = new Vector3((Random.Range(minScale, maxScale) * Random.Range(0, 2) > 0 ? 1 : -1),
                                                       Random.Range(minScale, maxScale),
                                                       Random.Range(minScale, maxScale));
    }

    /// <summary>
    /// Highlights the patch only while its slot is ready to be weeded and the clean-field quest is
    /// assigned; every other slot state clears the highlight.
    /// </summary>
    public void UpdateState()
    {
        var isWeeding = GameController.Story.QuestMan.IsAssigned(QuestId.QA2_CleanField);

        var state = HeronsLand.GetStateAt(WeedInfo.index);
        switch (state)
        {
            case HeronLandBehaviour.LandSlotState.ReadyToBeWeeded:
                Actor.Highlighted = isWeeding;
                break;
            case HeronLandBehaviour.LandSlotState.FullOfWeed:
                Actor.Highlighted = false; // heron will be highlighted if needed
                break;
            default:
                Actor.Highlighted = false;
                break;
        }
    }

    protected override void OnClickInRange()
    {
        // isWeeding is the field, not the local in UpdateState, and stays true until the raking
        // coroutine finishes.
        if (!isWeeding && HeronsLand.GetStateAt(WeedInfo.index) == HeronLandBehaviour.LandSlotState.ReadyToBeWeeded)
        {
            SendMessage("ItemCollected", SendMessageOptions.DontRequireReceiver);
            StartCoroutine(AnimateRaking());
        }
    }


    /// <summary>
    /// Plays the rake sound and animation, waits for the animation, then removes the weed, adds it
    /// to the backpack and completes quest conditions in one state save request.
    /// </summary>
    private IEnumerator AnimateRaking()
    {
        // image we are going to rake-it
        isWeeding = true;

        // A new AudioSource is added on every rake and is never removed from this object.
        var source = gameObject.AddComponent<AudioSource>();
        source.spatialBlend = 1.0f; // 3D
        source.volume = GameController.Instance.SoundEffectsMan.Volume * WeedInfo.rakeVolume;
        source.clip = WeedInfo.rakeSound;
        source.Play();

        GameObject rakePrefab = WeedInfo.rakingPrefab;
        GameObject rakeInstance = Instantiate(rakePrefab);
        rakeInstance.transform.parent = gameObject.transform;

        // Only the Y rotation is randomised, so each rake instance keeps the prefab's tilt.
        rakeInstance.transform.localEulerAngles = new Vector3(rakeInstance.transform.localEulerAngles.x, Random.Range(0, 360), rakeInstance.transform.localEulerAngles.z);

        rakeInstance.transform.localPosition = Vector3.zero;

        rakeInstance.gameObject.SetActive(true);
        // containing GameObject is disabled to run animations, so also re-enable renderer
        rakeInstance.gameObject.GetComponentInChildren<MeshRenderer>().enabled = true;

        // the animation seems to become 4.2 seconds long. This is hardcoded, so that needs to be maintained!!
        yield return new WaitForSeconds(4.2f);
        // animation will be kept playing after, while weed is disappearing on its own 

        var ssr = new StateSaveRequest();

        // this function will always do something, so we know that after this there is no weed anymore
        HeronsLand.RemoveWeedFrom(WeedInfo.index, ssr);

        // The backpack addition, the quest updates and the weed removal are all collected into ssr
        // and applied together by Execute.
        Actor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew); // bundle pack backpack addition with everything else. We dont need to listen to the result of this,
        // because when we have a weed, the highlight sound etc. is changed anyway. Just make sure we don't pick up double weeds.

        if (Actor.State.QuestIdOnPickup != QuestId.None)
            GameController.Story.QuestMan.CompleteCondition(Actor.State.QuestIdOnPickup,
                                                            Actor.State.QuestConditionOnPickup,
                                                            ssr);
        // second check is needed to check whether final weed has been picked (is it needed? the action where the last bundle of wheat is attached to heron does this also..)
        var cleanedField = !HeronsLand.ContainsWeeds();
        // Tested after RemoveWeedFrom has put its change into ssr, so the last weed raked finishes
        // the CleanedField condition.
        if (cleanedField)
            GameController.Story.QuestMan.CompleteCondition(QuestId.QA2_CleanField,
                                                            QuestConditions.QA2_CleanField.CleanedField,
                                                            ssr);

        ssr.Execute();
        // hide the skull and crossbones overlay
        Actor.Highlighted = false;
        isWeeding = false;

    }
}
