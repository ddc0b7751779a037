/*
 * Hides every object in mouses on Start, and shows or hides them all together through
 * SetMousesVisible.
 */
using UnityEngine;

public class ChangeMemoMouses : MonoBehaviour {

    public GameObject[] mouses;

    public void Start() {
        foreach (GameObject memoObject in mouses)
            memoObject.SetActive(false);
    }

    public void SetMousesVisible(bool visible) {
        foreach (GameObject memoObject in mouses)
            memoObject.SetActive(visible);
    }
}
