/*
 * Shrinks an object to 0.01 scale at Start and grows it back to its original scale with an elastic
 * iTween the first time Pop runs, either when called or when anything enters the trigger.
 */
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class ObjectScaler : MonoBehaviour
{
    public GameObject ObjectToScale;
    private float myTime = 1.0f;
    private bool hasScaled;

    private Vector3 origScale;
    private Vector3 origPhysScale;

    void Start()
    {
        if (ObjectToScale != null)
        {
            origScale = ObjectToScale.transform.localScale;

			ObjectToScale.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        }
        else
        {
            // With no target the object scales itself. Its box collider becomes a trigger, and its
            // size is multiplied by 100 so that at 0.01 scale the trigger still covers its
            // original world area (0.01 * 100 = 1).
            BoxCollider boxCollider = GetComponent(typeof(Collider)) as BoxCollider;
            boxCollider.isTrigger = true;
            origPhysScale = boxCollider.size;
            origScale = transform.localScale;

			transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			boxCollider.size = origPhysScale * 100;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Pop();
    }

    public void Pop()
    {
        if (!hasScaled)
        {
            if (ObjectToScale != null)
            {
                iTween.ScaleTo(ObjectToScale, iTween.Hash(
				                   iTweenX.scale, origScale,
				                   iTweenX.time, myTime,
				                   iTweenX.easeType, iTween.EaseType.easeOutElastic
				               ));
            }
            else
            {
                iTween.ScaleTo(gameObject, iTween.Hash(
				                   iTweenX.scale, origScale,
				                   iTweenX.time, myTime,
				                   iTweenX.easeType, iTween.EaseType.easeOutElastic
				               ));
                BoxCollider boxCollider = GetComponent(typeof(Collider)) as BoxCollider;
                // The collider size is restored at once while the scale tweens, so the world-space
                // trigger ends at its original size when the scale is back to 1.
                boxCollider.size = origPhysScale;
            }

        }
        // Set after the first call, so later triggers or Pop calls do nothing.
        hasScaled = true;

    }
}
