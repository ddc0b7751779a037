/*
 * Keeps a set of snow cylinders just below the player camera and turns them about their up axis as
 * the player moves sideways. It also adds a saturation effect to the player camera. OnEnable
 * creates that effect, Start waits for a player before applying the saturation, and OnDisable
 * destroys the effect, so the next enable adds a fresh one.
 */
using UnityEngine;
using System.Collections;

public class Snow : MonoBehaviour
{
	public GameObject cylinders;

	private SaturateEffect se;

	[Range(0, 5)]
	public float saturation = 1.0f;
	private readonly Vector3 yoffset = Vector3.down * 1.0f;
	private readonly float rotateSpeed = 10.0f;	
	private Vector3 lastSeenPlayerPos;

	// Use this for initialization
	IEnumerator Start ()
	{
		while(!GameController.Instance.HasPlayer)
		{
			yield return null;
		}
		if (se == null) 
		{	
			se = GameController.Instance.PlayerCamera.gameObject.AddComponent<SaturateEffect> ();
		}
		se.saturation = saturation;
	}
	
	void OnEnable ()
	{
		if (se == null) 
		{	
			se = GameController.Instance.PlayerCamera.gameObject.AddComponent<SaturateEffect> ();
		}
		se.saturation = saturation;
	}

	void LateUpdate()
	{
		if (!GameController.Instance.HasPlayer) 
		{
			return;
		}

		//Snow cylinders position
		cylinders.transform.position = GameController.Instance.PlayerCamera.transform.position + yoffset;

		Vector3 playerPos = GameController.Instance.Player.transform.position;
		// lastSeenPlayerPos is updated every frame, so deltaPos is the movement of the player
		// since the previous LateUpdate.
		Vector3 deltaPos = playerPos - lastSeenPlayerPos;
		lastSeenPlayerPos = playerPos;

		// rotate snow to match player's movement
		if (deltaPos.sqrMagnitude > 0) 
		{	// this move-check keeps the snow from twitching when the player doesn't move
			// Converting to the player's local space makes x the sideways movement relative to the
			// way the player faces. For example, 0.1 to the right turns the cylinders by -1
			// degree.
			deltaPos = GameController.Instance.Player.transform.InverseTransformDirection(deltaPos);
			cylinders.transform.Rotate(Vector3.up, - deltaPos.x * rotateSpeed, Space.Self);
		}
	}

	void OnDisable()
	{
		Destroy(se);
	}
}
