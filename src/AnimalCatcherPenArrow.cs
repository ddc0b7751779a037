/*
 * Bobs an arrow back and forth forever with iTween. Each move shifts it by MovementArrow over half
 * a second and names the other method as its completion callback, so the onComplete strings must
 * match those method names. Offsets are taken from the current position at each call.
 */
using UnityEngine;

public class AnimalCatcherPenArrow : MonoBehaviour
{
    private static readonly float LenghtMovement = 0.5f;
    private static readonly Vector3 MovementArrow = new Vector3(0.3f, -0.3f, 0);
    // Start is called before the first frame update
    void Start()
    {
        OnReachedPos0();
    }

    private void OnReachedPos0()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            iTweenX.position, (transform.position + MovementArrow),
            iTweenX.time, LenghtMovement,
            iTweenX.onComplete, "OnReachedPos1",
            iTweenX.easeType, iTween.EaseType.easeInOutSine));
    }
    private void OnReachedPos1()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            iTweenX.position, (transform.position - MovementArrow),
            iTweenX.time, LenghtMovement,
            iTweenX.onComplete, "OnReachedPos0",
            iTweenX.easeType, iTween.EaseType.easeInOutSine));
    }
}
