// Stand-in for the store asset's Motorcycle_Controller: holds the bike's crash and control state and its rear wheel.
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
    public Transform rearWheel;

    /// <summary>True once the bike has crashed.</summary>
    public bool crash;

    /// <summary>Whether the player's input steers the bike.</summary>
    public bool isControllable = true;
}
