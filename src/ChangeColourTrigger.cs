using UnityEngine;

public class ChangeColourTrigger : MonoBehaviour
{
	//Attached to ColorTrigger GameObject (TomteColor or Tomte2Color)

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Cube")
        {
            return;
        }
        // Only objects tagged "Cube" get this far, and they need a FlyingSheep. An active white
        // sheep is marked to shrink and change state instead of dying.
        var flying_sheep = other.transform.GetComponent<FlyingSheep>();

        if (!flying_sheep.IsBlack && flying_sheep.IsActive)
        {
            flying_sheep.needsToDie = false;
            flying_sheep.needsToChangeState = true;
            flying_sheep.becomeSmaller = true;
        }
    }//On Trigger Enter
} //ChangeColourTrigger
