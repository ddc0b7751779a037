/*
 * Hides the confirm panel at start and shows it on each OnClick message.
 */
using UnityEngine;

[System.Obsolete("This should not be used anymore",true)]
public class OpenConfirmPanel : MonoBehaviour
{
	public GameObject ConfirmPanel;

	void Start()
	{
		ConfirmPanel.SetActive(false);
	}

	void OnClick()
	{
		ConfirmPanel.SetActive(true);
	}
	
}
