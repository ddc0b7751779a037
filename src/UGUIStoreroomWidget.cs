/*
 * Places the display panel's item anchor where the mouse points. Reporting no dark background
 * makes the panel hide its background image.
 */
using UnityEngine;

public class UGUIStoreroomWidget : Widget
{
    public static readonly float DistanceFromCamera = 7f;

	#region implemented abstract members of Widget

    public override bool DarkBackground
    {
        get
        {
            return false;
        }
    }

	public override void SetDisplayObject(WidgetDisplay display)
	{
        //Position it at the mouse
        var mouse = Input.mousePosition;
        // The anchor goes DistanceFromCamera units (7) from the UI camera's ray origin along the
        // ray through the mouse.
        var eventPos = Lornevel.MonoSingleton<UIController>.Instance.uiCamera.GetComponent<Camera>().ScreenPointToRay(mouse);


        DisplayPanel.DisplayItemAnchor.transform.position = eventPos.origin + (eventPos.direction.normalized * DistanceFromCamera);
	}

	#endregion
}
