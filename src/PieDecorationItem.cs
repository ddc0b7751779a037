/*
 * Gives a decoration object a highlight toggle and a squash-and-spring scale animation. Setting
 * Highlighted adds an ActorHighlight component the first time it is used, then enables or disables
 * it. Hobble starts a coroutine that stops any iTween on the object and waits a frame. It then
 * either springs the y scale back to 1 if the scale is still well below the start height, or snaps
 * the scale to 1 and scales up from the squashed height. Both tween paths end by calling
 * ResetScale through iTween's onComplete message.
 */
using UnityEngine;
using System.Collections;

public class PieDecorationItem : MonoBehaviour
{

    public PieMakingStage stage = PieMakingStage.PickFruit;

    private bool isHighlighted; // Is this item highlighted?

    // default options
    public float guiScale = 150;

    // hobble options
    public float hobbleStartHeight = 0.9f;
    public float reHobbleTreshold = 0.02f;
    public float hobbleTime = 0.5f;

    public bool Highlighted
    {
        get { return isHighlighted;}
        // Any assignment, true or false, creates the highlight component if it is missing, with
        // pulsing off, so the getter and the component's enabled state stay in step.
        set {
            isHighlighted = value;
            
            ActorHighlight h = this.gameObject.GetComponent<ActorHighlight>();
            if (h == null)
            {
                h = this.gameObject.AddComponent<ActorHighlight>();
                h.Pulse = false;
            }
            h.enabled = value;
        }
    }

    void Start()
    {
        isHighlighted = false;
    }

    public void Hobble()
    {
        StartCoroutine("DoHobble");
    }

    private IEnumerator DoHobble()
    {

        // Ends any tween still running on the object before choosing a new one, so a second Hobble
        // does not stack on the first.
        iTween.Stop(this.gameObject);

        yield return null;
        
        // it the scale.y has not gotten back to 100%, restart the tween
        if (this.transform.localScale.y < hobbleStartHeight - reHobbleTreshold)
        {        
            // With the defaults the cut-off is 0.9 - 0.02 = 0.88, so a y scale of 0.85 tweens up
            // to 1 from where it is instead of squashing again.
            iTween.ScaleTo(this.gameObject, iTween.Hash(
                                                        iTweenX.y, 1.0f,
                                                        iTweenX.easeType, iTween.EaseType.easeOutElastic, 
                                                        iTweenX.time, hobbleTime, 
                                                        iTweenX.onComplete, "ResetScale"
                                                        )
            );
        }
        else
        {
            // ScaleFrom animates from the given y back to the current scale, so the scale is set
            // to one first to make full size the end point.
            this.transform.localScale = Vector3.one;
            
            yield return null;
            
            iTween.ScaleFrom(this.gameObject, iTween.Hash(
                        iTweenX.y, hobbleStartHeight, 
                        iTweenX.easeType, iTween.EaseType.easeOutElastic, 
                        iTweenX.time, hobbleTime,
                        iTweenX.onComplete, "ResetScale"
            ));
        }

    }
    
    /// <summary>
    /// Called by name through iTween's onComplete, it snaps the scale to exactly one after the
    /// elastic ease.
    /// </summary>
    private void ResetScale()
    {
        this.transform.localScale = Vector3.one;
    }
}
