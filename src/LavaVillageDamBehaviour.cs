/*
 * Shows a number of dam pieces in each of three groups, enabling the first activeCount objects in
 * array order and hiding the rest.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class LavaVillageDamBehaviour : MonoBehaviour {
    public GameObject[] stones;
    public GameObject[] vlamboe;
    public GameObject[] gluestones;

    public void SetStones(int activeCount) {
        SetVisual(stones, activeCount);
    }

    public void SetVlamboe(int activeCount) {
        SetVisual(vlamboe, activeCount);
    }

    public void SetGluestones(int activeCount) {
        SetVisual(gluestones, activeCount);
    }

    private void SetVisual(GameObject[] visuals, int activeCount) {
        int length = visuals.Length;

        for (int i = 0; i < length; i++) {
            // With activeCount 2 and five pieces, only indices 0 and 1 are shown. A count of zero
            // or less hides them all, and a count above the length shows them all.
            visuals[i].SetActive(i < activeCount);
        }
    }
}
