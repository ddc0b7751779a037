using UnityEngine;

public class RillendeRidderSpinesMove : MonoBehaviour {

    /// <summary>
    /// The spikes descend 2 units per second and stop while the player is dead.
    /// </summary>
    private static readonly Vector3 spinesMove = new Vector3(0, -2, 0);

    #region "Spines moving down"
    void Update () {
        if (RillendeRidderPlayerBallHealth.dead)
        {
            return;
        }
        transform.Translate(spinesMove * Time.deltaTime);   //Vector3 with the direction you want to go
    }
    #endregion
}
