/*
 * Shows or hides the mini telepolser object on request.
 */
using UnityEngine;
using Lornevel;

public class MelvinMiniTelepolser : MonoBehaviour
{
    public GameObject miniTelepolser;

    public void SetMiniTelepolserActive(bool active)
    {
        miniTelepolser.SetActive(active);
    }
}
