/*
 * Keeps this net under the mouse every frame at its own depth; the sheep being held sets
 * CaughtASheep.
 */
using UnityEngine;

public class SheepNet : MonoBehaviour
{	
	public bool CaughtASheep { get; set; }	
	void Update ()
	{
        Vector3 mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        mousePosition = new Vector3(mousePosition.x, mousePosition.y, this.transform.position.z);
        transform.position = mousePosition;
	}
}
