/*
 * Shows or hides every object in stuffs together. Start applies startactive, and each pointer
 * press on this object flips the visible flag and reapplies it.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ToggleObjectsOnClick : MonoBehaviour, IPointerDownHandler 
{
	public GameObject[] stuffs;
	private bool visible;
	public bool startactive = true;

	public void Start() {
		SetVisible (startactive);
	}
	public void OnPointerDown(PointerEventData eventData) {
		SetVisible (!visible);
	}
	private void SetVisible(bool setVisible) {
		visible = setVisible;
		for (int i = 0; i < stuffs.Length; i++) {
			stuffs [i].SetActive (visible);	
		}
	}
}
