/*
 * Flips the assigned panel between active and inactive on each OnClick message.
 */
using UnityEngine;

[System.Obsolete("This should not be used anymore. Use 'ToggleObjectsOnClick' instead",true)]
public class TogglePanel : MonoBehaviour
{
	public GameObject panel;

	void OnClick()
	{
		if(panel.activeSelf) {
			panel.SetActive(false);
		} else {
			panel.SetActive(true);
		}
	}
}
