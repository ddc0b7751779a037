/*
 * Fires a dart on each left click after StartGame, aimed where the mouse ray hits the Default
 * layer. A _delay-second cooldown separates shots, and the wheel can hold _delayCount at 0 to
 * block firing.
 */
using UnityEngine;

public class MoedigeMeesterMouseControls : MonoBehaviour {

	public float _delayCount {get;set;}
	public float _delay = 0.5f;
	public Transform _dart;
	private Vector3 _targetPos;
	private bool firstShot = true;
	private bool firstCountdown = true;

	public bool started;
	
	// Update is called once per frame
	void Update () {
		if (!started)
			return;
		_delayCount += Time.deltaTime;
		if (_delayCount >= _delay || firstShot)
		{		
			if (Input.GetMouseButtonDown(0))
			{
				// A first shot taken before the delay has run out leaves the counter running, so
				// the first cooldown is not restarted.
				if (!firstCountdown)
				{
					_delayCount = 0;
				}

				Ray _ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				
				RaycastHit _hit;		
				if (Physics.Raycast(_ray, out _hit, 100f, 1 << LayerMask.NameToLayer("Default")))
				{
					_targetPos = _hit.point;
					Transform _newDart = (Transform)Instantiate(_dart, new Vector3(_hit.point.x, -0.2f, 1), Quaternion.identity);
					_newDart.GetComponent<MoedigeMeesterDart>()._targetPos = _targetPos;
					_newDart.GetComponent<MoedigeMeesterDart>()._wheel = transform;
				}
				firstShot = false;
				
			}
			
			if (_delayCount >= _delay)
			firstCountdown = false;
		}
	}
	
}
