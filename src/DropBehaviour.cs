/*
 * Relays a drop request to the sorting controller, which must be set first, and tints its sprite
 * with a booger color.
 */
using UnityEngine;

public class DropBehaviour : MonoBehaviour 
{
	private SnotSorteerSpelController controller;

	public Color CurrentColor 
	{
		get 
		{
			return this.GetComponent<SpriteRenderer>().color;
		}
	}

	public SnotSorteerSpelController Controller
	{
        set
        {
            controller = value;
        }
	}

    public void DropBooger()
	{
		controller.CreateBooger();
	}

	public void updateColor(Color boogerColor)
	{
		// Alpha is forced to 1 so the drop stays opaque whatever the source color.
		this.GetComponent<SpriteRenderer>().color = new Color (boogerColor.r,boogerColor.g,boogerColor.b,1);
	}
}
