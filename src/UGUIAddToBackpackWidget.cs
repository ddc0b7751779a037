/*
 * A button handler that puts the displayed actor into the backpack. SetDisplayObject keeps the
 * actor only when the display is an ActorDisplay. OnAddToBackpack then plays a pickup cue, applies
 * the change through a save request and closes the panel.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class UGUIAddToBackpackWidget : Widget
{
    private Actor actor;

    public override void SetDisplayObject(WidgetDisplay display)
    {
        ActorDisplay ad = display as ActorDisplay;
        if (ad != null)
        {
            actor = ad.Actor;
        }
    }

    public void OnAddToBackpack()
    {
        if (actor != null)
        {
			MonoSingleton<GameController>.Instance.PlayerController.SendMessage("OnSoundCue", "pickup", SendMessageOptions.DontRequireReceiver);
			
			// The request collects the backpack change, and Execute applies it.
			StateSaveRequest request = new StateSaveRequest();
			actor.AddToBackPack(request, AddToBackpackAcquireOption.Never);
            request.Execute();
            DisplayPanel.OnExitClicked();
        }
    }
}
