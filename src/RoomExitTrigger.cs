using UnityEngine;

/// <summary>
/// Loads another scene at a named spawn point on the player's second pass through this trigger. The
/// first player entry only marks the room as entered. Later entries play the door animation and
/// close sound if set, then call LoadScene.
/// </summary>
public class RoomExitTrigger : MonoBehaviour
{
	public string scene;
	public string targetSpawnPoint;
	
	/// <summary>
	/// PlayerEnteredTheRoom is public, so an outside call makes the next player entry leave at
	/// once.
	/// </summary>
	bool isInRoom = false;
    public GameObject door;
    public AnimationClip doorAnim;
    public AudioClip doorCloseSound;
	
	public void PlayerEnteredTheRoom()
	{
		isInRoom = true;
	}

	void OnTriggerEnter(Collider other) {
		// Springing
		if (other.gameObject == GameController.Instance.Player) {
			if (!isInRoom)
				PlayerEnteredTheRoom();
			else
			{
                if (door != null)
                {
                    if (doorAnim != null)
                    {
                        // The door needs an Animation component whenever doorAnim is set.
                        door.GetComponent<Animation>().Play(doorAnim.name);
                    }
                    if (door.GetComponent<AudioSource>() != null && doorCloseSound != null)
                    {
                        door.GetComponent<AudioSource>().PlayOneShot(doorCloseSound);
                    }
                }
				GameController.Instance.LoadScene(scene, targetSpawnPoint);
			}
		}
	}
}
