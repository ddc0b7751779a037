/*
 * Maps the den state to its visuals: the eyes show unless the den is Deserted, and the entrance
 * shows only while it is ClosedOff.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class LionsDenBehaviour : MonoBehaviour {

    public GameObject eyes;
    public GameObject entrance;

    public void SetState (LionsDenState state) {
        eyes.SetActive (state != LionsDenState.Deserted);
        entrance.SetActive (state == LionsDenState.ClosedOff);
    }

    public enum LionsDenState {
        ClosedOff = 0,
        Opened = 1,
        Deserted = 2
    }
}
