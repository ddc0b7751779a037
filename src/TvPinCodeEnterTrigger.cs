/*
 * Trigger volume that drops the pin code panel when the player enters. The panel's behaviour is
 * fetched once in Start from tvPinCode.
 */
using UnityEngine;
using Lornevel;

public class TvPinCodeEnterTrigger : MonoBehaviour 
{
  public GameObject tvPinCode;
  private TvPinCodeBehaviour tvPinCodeBehaviour;

	void Start () 
  {
    tvPinCodeBehaviour = tvPinCode.GetComponent<TvPinCodeBehaviour>();
	}

  void OnTriggerEnter(Collider collider)
  {
    if (collider.gameObject != MonoSingleton<GameController>.Instance.Player)
      return;

    tvPinCodeBehaviour.PlayDropDownAnim();
  }
}
