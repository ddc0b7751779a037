/*
 * Makes the NPC wander: each OnStoppedMoving call builds a new A* random path from the current
 * position, with maxLength as its length, and walks it.
 */
using UnityEngine;
using Pathfinding;

[RequireComponent(typeof(NPCController))]
public class WalkRandomAstar : MonoBehaviour
{
    public int maxLength = 2000;


	NPCController controller;
	Path path;

	void Awake () 
	{
		controller = gameObject.GetComponent<NPCController>();
	}
	
	void OnEnable ()
	{
		OnStoppedMoving();
	}

	void OnStoppedMoving()
    {
		path = RandomPath.Construct(transform.position, maxLength);
        controller.FindAndWalkOnPath(path);
    }

}
