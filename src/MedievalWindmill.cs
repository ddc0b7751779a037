/*
 * Shows or hides the rope, stone and sacks. After each change, the working rotators are enabled
 * only when all three parts are active.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class MedievalWindmill : MonoBehaviour {
    public GameObject rope;
    public GameObject stone;
    public GameObject sacks;
    public AutoRotateObjectLocal[] workingRotators;

    public void SetRope(bool activated) {
        rope.SetActive(activated);

        CheckIfFunctional();
    }

    public void SetStone(bool activated) {
        stone.SetActive(activated);

        CheckIfFunctional();
    }

    public void SetSacks(bool activated) {
        sacks.SetActive(activated);

        CheckIfFunctional();
    }

    private void CheckIfFunctional() {
        int rotatorLength = workingRotators.Length;
        // activeSelf reads each part's own flag and ignores its parents, so a part counts as
        // present even when an ancestor is inactive.
        bool functional = rope.activeSelf && stone.activeSelf && sacks.activeSelf;

        for (int i = 0; i < rotatorLength; i++) {
            workingRotators[i].enabled = functional;
        }
    }
}
