/*
 * Moves the camera toward each activated row's position plus an offset, easing a little further on
 * every frame until it is within 0.01 units.
 */
using UnityEngine;

public class MasterMindCamera : MonoBehaviour
{
	[Range(0.01f, 1f)]
	public float followSpeed = 1f;
	public Vector3 offset;

	private Vector3 _target;
	private bool _targetSet;

	private void Awake()
	{
		Lornevel.Messenger.AddListener<MasterMindRow>(MasterMindMessages.RowActivated, OnRowActivated);
	}

	private void OnRowActivated(MasterMindRow row)
	{
		var pos = row.transform.position;
		_target = new Vector3(pos.x + offset.x, pos.y + offset.y, pos.z + offset.z);
		_targetSet = true;
	}

	private void LateUpdate()
	{
		if (_targetSet)
		{
			// Moves a fixed fraction of the remaining distance each frame: 1 jumps straight there,
			// and 0.5 halves the gap every frame.
			transform.position = Vector3.Lerp(transform.position, _target, followSpeed);

			if (Vector3.Distance(transform.position, _target) < 0.01f)
			{
				_targetSet = false;
			}
		}
	}

	private void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener<MasterMindRow>(MasterMindMessages.RowActivated, OnRowActivated);
	}
}
