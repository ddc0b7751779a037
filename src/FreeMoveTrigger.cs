/*
 * Calls FlyRandom on the FlyingSheep of any collider tagged Cube that enters this trigger.
 */
using UnityEngine;

public class FreeMoveTrigger : MonoBehaviour
{
    public FreeMoveTrigger (){}
	
	void OnTriggerEnter2D(Collider2D other)
	{
	    if( other.tag == "Cube" )
        {
            other.transform.GetComponent<FlyingSheep>().FlyRandom();
        }
    }
}
