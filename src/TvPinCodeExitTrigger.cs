/*
 * Trigger volume that raises the pin code panel again, by playing its drop-down in reverse, when
 * the player leaves.
 */
using UnityEngine;
using Lornevel;

public class TvPinCodeExitTrigger : MonoBehaviour 
{
  public GameObject tvPinCode;
  TvPinCodeBehaviour tvPinCodeBehaviour;

  void Start()
  {
    tvPinCodeBehaviour = tvPinCode.GetComponent<TvPinCodeBehaviour>();
  }

  void OnTriggerExit(Collider collider)
  {
    if (collider.gameObject != MonoSingleton<GameController>.Instance.Player)
      return;

    tvPinCodeBehaviour.PlayInvertedDropDownAnim();
  }
}
