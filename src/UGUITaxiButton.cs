/*
 * Marks a taxi checkpoint button as the player's spot or not, and reports clicks to the taxi
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;

public class UGUITaxiButton : MonoBehaviour
{
	public GameObject defaultImage;
	public GameObject player;	

	void Awake()
	{
		player.SetActive (false);
	}

	public void SetAsPlayerCheckPoint()
	{
		defaultImage.SetActive(false);
		player.SetActive(true);
	}

	/// <summary>
	/// Unity also calls a method named Reset in the editor when the component is added or reset.
	/// </summary>
	public void Reset()
	{
		defaultImage.SetActive(true);
		player.SetActive(false);
	}

	public void OnClick()
    {
		// Find the taxiPanelGameObject and tell it which button was clicked.
		GameObject taxiPanelGameObject = MonoSingleton<UIController>.Instance.GetPanel("TaxiPanel");
		// Passes the button's parent object, not the button itself.
		taxiPanelGameObject.GetComponent<UGUITaxiController> ().OnButtonClicked (this.gameObject.transform.parent.gameObject);
	}
}
