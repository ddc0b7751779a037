/*
 * Sets the Animator's AnimationNr to a random integer from 0 to 17, since the integer Random.Range
 * excludes its upper bound.
 */
using UnityEngine;

public class NPCKnightToiletBehaviour : MonoBehaviour
{
    public void ActivateAnim()
    {
        gameObject.GetComponent<Animator>().SetInteger("AnimationNr", Random.Range(0,18));
    }
	
}
