/*
 * Shows either the closed sprite or all the open sprites, and IsOpen is true when the closed one
 * is hidden; each OpenHatch call adds a ChangeColourTrigger to the first open sprite's object.
 */
using UnityEngine;

public class Hatch : MonoBehaviour
{
	public bool IsOpen
	{
	  get { return !hatchClosed.enabled; }
	}
	
	public SpriteRenderer [] hatchOpen;
	public SpriteRenderer hatchClosed;
	public GameObject arrow;

    public void OpenHatch(bool open = true)
    {
        //enabling this trigger has to be event driven                
        hatchOpen[0].gameObject.AddComponent<ChangeColourTrigger>();

		hatchClosed.enabled = !open;
        foreach(SpriteRenderer sr in hatchOpen)
        {
            sr.enabled = open;
        }        
    }

    public void ShowArrow(bool show = true)
    {
        arrow.SetActive(show);
    }
}
