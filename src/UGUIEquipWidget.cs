/*
 * Offers to equip or unequip the displayed actor. SetDisplayObject either labels the button from a
 * localized equip_ or unequip_ key or hides the widget. Both the Yes and No handlers close the
 * display panel.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;
using UnityEngine.UI;
using Lornevel.Loca;

public class UGUIEquipWidget : Widget
{
	private bool isEquiped;

	public Text equipText;

	private Actor currentActor;

	#region implemented abstract members of Widget

	public override void SetDisplayObject (WidgetDisplay display)
	{
		currentActor = (display as ActorDisplay).Actor;
		// When any condition fails, the widget object is deactivated, but it stays registered in
		// the display panel's widget list.
		if (currentActor.State.CanBeEquipped && MonoSingleton<UIController>.Instance.GetCurrentHudConfig().Mode == HudMode.Normal &&
			GameController.Story.CurrentForcedEquipable == ActorId.None) 
		{
			isEquiped = MonoSingleton<GameController>.Instance.PlayerController.IsEquipped(currentActor.Id);
			// An equipped actor named Lamp yields the key unequip_Lamp.
			equipText.text = TextLocalization.Get(
				string.Format("{0}{1}", isEquiped ? "unequip_" : "equip_", currentActor.Name));
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	public void OnNoClicked ()
	{
		DisplayPanel.OnExitClicked();
	}

	public void OnYesClicked ()
	{
		// Acts on the state read when the widget was shown, not on a fresh check.
		if(isEquiped)
		{
			MonoSingleton<GameController>.Instance.PlayerController.Unequip(currentActor.Id);
		}
		else
		{
			MonoSingleton<GameController>.Instance.PlayerController.Equip(currentActor.Id);
		}

		DisplayPanel.OnExitClicked();

		//Clicking yes will close the inventory, so we need to tell it to swap back to all equipment
		if( MonoSingleton<UIController>.Instance.IsPanelActive("InventoryPanel") )
		{
			MonoSingleton<UIController>.Instance.GetPanel("InventoryPanel").GetComponent<UGUIInventoryController>().OnExitClicked();
		}
	}

	#endregion
}
