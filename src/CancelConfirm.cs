/*
 * Hides the assigned confirm panel when an OnClick message arrives.
 */
using UnityEngine;

[System.Obsolete("This should not be used anymore",true)]
public class CancelConfirm : MonoBehaviour
{
	public GameObject ConfirmPanel;

	void OnClick()
	{
		ConfirmPanel.SetActive(false);
	}

}
