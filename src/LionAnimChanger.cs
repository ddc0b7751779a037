/*
 * Gives the AnimatorRandomizer one randomly chosen name from anims at Start, and again on every
 * physics step while boundsObject is not visible from the main camera.
 */
using UnityEngine;

public class LionAnimChanger : MonoBehaviour {

    public Renderer boundsObject;
    public string[] anims;

    private AnimatorRandomizer animRand;

    void Start() {
        animRand = GetComponent<AnimatorRandomizer>();
        SwitchAnims();
    }

    void FixedUpdate() {
        if (boundsObject == null) {
            return;
        }

        if (!boundsObject.IsVisibleFrom(Camera.main)) {
            SwitchAnims();
        }
    }

    void SwitchAnims() {
        // The integer Random.Range excludes its upper bound, so three names give an index from 0
        // to 2; an empty anims array throws.
        animRand.anims = new string[] { anims[Random.Range(0, anims.Length)] };
    }
}
