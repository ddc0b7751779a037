/*
 * A click clears the actor's highlight, waits a frame, and opens DisplayItemPanel with the actor's
 * shop data. It then waits for the panel to appear and then close before highlighting the actor
 * again. `Actor` must be set before a click, as EsmeraldaController does when placing items.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using Lornevel.UI;
using Lornevel;
using Lornevel.Story;

public class ShopItem : MonoBehaviour, IPointerClickHandler {
	public Actor Actor {get;set;}

	void OnPress(bool isDown) {
		if (isDown){
			StartCoroutine(ShowShopDisplayPanel());
		}
	}

	IEnumerator ShowShopDisplayPanel(){
		Actor.Highlighted = false;
		yield return null;

		MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", Actor.Info.shop);
		// The first loop waits for the panel to become active, so the closing check below does not
		// pass before the panel opens.
		while(MonoSingleton<UIController>.Instance.IsPanelActive("DisplayItemPanel") == false){
			yield return null;
		}
		while(MonoSingleton<UIController>.Instance.IsPanelActive("DisplayItemPanel")){
			yield return null;
		}
		Actor.Highlighted = true;
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		OnPress(true);
		eventData.Use ();
	}
}
