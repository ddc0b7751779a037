/*
 * Refills the watering can when an item is used on the pump. It sets the can actor to 3 charges,
 * adds its state to the save request, shows a can model at a fixed spot and plays the animation,
 * the stream and the audio. The pumping flag blocks reentry until DoPump ends. After 3.4 seconds
 * the can shrinks over 1 second, the tween's completion hides it and pumping is cleared. The can
 * is instantiated once, parented to the pump and reused.
 */
using Lornevel.Story;
using UnityEngine;
using System.Collections;

public class WaterPump : MonoBehaviour
{
    public ParticleSystem useStream;
    public GameObject wateringCanPrefab;
    public Transform wateringCanLocation;

    private static readonly int wateringCanId = (int)ActorId.WateringCan;
    private static readonly double chargesOnRefill = 3;
    private static readonly float wateringCanScaleTime = 1.0f;
    private static readonly float hideWateringCanDelay = 3.4f;

    private bool pumping;
    private GameObject wateringCanInstance;

    private void OnItemPicked(ItemPickedParams ipp)
    {
        if (pumping) return;
        pumping = true;

        if (wateringCanInstance == null)
        {
            wateringCanInstance = (GameObject)Instantiate(wateringCanPrefab);
            wateringCanInstance.transform.parent = transform;
            wateringCanInstance.transform.position = wateringCanLocation.transform.position;
            wateringCanInstance.transform.rotation = wateringCanLocation.transform.rotation;
        }

        // Scale is reset because the previous pump shrank the can to 0.001.
        wateringCanInstance.transform.localScale = Vector3.one;
        wateringCanInstance.gameObject.SetActive(true);


        Actor wateringCanActor = GameController.Story.ActorMan.FindActorByObjectId(wateringCanId);
        // Charges are set to 3 whatever the can held before.
        wateringCanActor.State.SetNumber("charges", chargesOnRefill);
        ipp.ssr.Add(wateringCanActor.State);
        GetComponent<Animation>().Play();
        useStream.Play();
        StartCoroutine(DoPump());
    }

    private IEnumerator DoPump()
    {
        AudioSource source = gameObject.GetComponent<AudioSource>();
        source.Play();
        yield return new WaitForSeconds(hideWateringCanDelay);
        iTween.ScaleTo(wateringCanInstance,
            iTween.Hash(iTweenX.scale, Vector3.one * 0.001f, iTweenX.time, wateringCanScaleTime,
                iTweenX.onCompleteTarget, gameObject, iTweenX.onComplete, "OnWaterCanScaled"));
        // Waiting the scale time clears pumping about when the shrink ends, roughly 4.4 seconds
        // after the pick.
        yield return new WaitForSeconds(wateringCanScaleTime);
        pumping = false;
    }

    private void OnWaterCanScaled()
    {
        wateringCanInstance.gameObject.SetActive(false);

    }
}
