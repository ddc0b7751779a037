/*
 * Plants start sunk by startOffset and rise back to their placed position the first time the
 * player enters the trigger. The rise tweens over timeToGrow with easeOutCubic, and _isGrowing
 * allows only one rise.
 */
using UnityEngine;

public class VernieKwatTowerExteriorGrowingPlantsBehaviour : MonoBehaviour
{
	public float timeToGrow;
	public float startOffset;
	
	private bool _isGrowing;
	
	// Use this for initialization
	void Awake ()
	{
		transform.Translate(Vector3.down * startOffset);
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (!_isGrowing && other.gameObject == GameController.Instance.Player)
		{
			_isGrowing = true;
			// Target is the current position plus the offset. For an unrotated plant placed at y 5
			// with an offset of 2, Awake moves it to 3 and it rises to 5.
			iTween.MoveTo(gameObject, iTween.Hash(	iTweenX.position, transform.position + (Vector3.up * startOffset),
													iTweenX.time, timeToGrow,
													iTweenX.easeType, iTween.EaseType.easeOutCubic));
		}
	}
}
