/*
 * Turns the object each frame so it faces the player horizontally, taking the player from
 * GameController once in Start.
 */
using UnityEngine;
using Lornevel;

public class FollowPlayer : MonoBehaviour, IClonableBehaviour {
    GameObject player;
    Vector3 direction;

	// Use this for initialization
	void Start () {
        player = MonoSingleton<GameController>.Instance.Player.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        direction = (player.transform.position - this.gameObject.transform.position).normalized;
        Quaternion lookRotation = Quaternion.LookRotation(direction);
        // Only the yaw comes from the look rotation, and the current x and z angles are kept, so
        // the object never tilts up or down toward the player.
        Quaternion rotation = Quaternion.Euler(this.gameObject.transform.eulerAngles.x, lookRotation.eulerAngles.y, this.gameObject.transform.eulerAngles.z);
        this.gameObject.transform.rotation = rotation;
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var followPlayer = obj.AddComponent<FollowPlayer>();

        return followPlayer;
    }
}
