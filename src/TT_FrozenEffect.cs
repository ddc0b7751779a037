/*
 * Shows frozenObject while the frozen amount is above zero and hides it at zero or below.
 */
using UnityEngine;

public class TT_FrozenEffect : MonoBehaviour {
    public GameObject frozenObject;

    public void SetFrozenAmount(float frozen)
    {
        frozenObject.SetActive(frozen > 0);
    }
}
