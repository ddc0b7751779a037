/*
 * Shows or hides the thermos visual object on request from story code.
 */
using UnityEngine;

public sealed class TimeThermos : MonoBehaviour
{
	public GameObject visual;

    public void ShowTimeThermos()
    {
		visual.SetActive(true);
    }

    public void HideTimeThermos()
    {
		visual.SetActive(false);
    }
}
