/*
 * On click, unless the player is suspended, calls Suspend(3f) when Suspend is set and walks the
 * player to Destination's position when one is assigned.
 */
using UnityEngine;
using Lornevel;

public class GoToPositionOnClick : MonoBehaviour 
{
    public GameObject Destination;
    public bool Suspend;

    void OnClick()
    {
        PlayerController player = GameController.Instance.PlayerController;

        if (!player.Suspended)
        {
            if (Suspend)
                player.Suspend(3f);

            if (Destination != null)
                player.WalkTo(Destination.transform.position);
        }
    }
}
