/*
 * Turns the player toward RotateToObject over RotateTime seconds when the player enters this
 * trigger while its controller is suspended.
 */
using UnityEngine;
using Lornevel;

public class PlayerRotator : MonoBehaviour
{
    public GameObject RotateToObject;
    public float RotateTime = 2.0f;

    #region MonoBehaviour methods
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != GameController.Instance.Player || !GameController.Instance.PlayerController.Suspended)
        {
            return;
        }
		
		var character = GameController.Instance.Player.gameObject;
		Vector3 direction = (RotateToObject.transform.position - character.transform.position).normalized;
		
		Quaternion rotation = Quaternion.LookRotation(direction);
		
		// Only the yaw of the look rotation is taken, so a target higher or lower than the player
		// does not tilt it.
		Quaternion s = Quaternion.Euler(character.transform.rotation.x, rotation.eulerAngles.y, character.transform.rotation.z);

        iTween.RotateTo(character, iTween.Hash(iTweenX.rotation, s.eulerAngles, iTweenX.time, RotateTime));
    }
    #endregion
}
