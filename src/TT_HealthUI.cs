/*
 * Shows health inversely as hack progress: a healthRatio of 0.25 fills the image to 0.75.
 */
using UnityEngine;
using UnityEngine.UI;

public class TT_HealthUI : MonoBehaviour
{
  [SerializeField] private Image _hackProgress;

  public void ShowHealth(float healthRatio)
  {
    _hackProgress.fillAmount = 1f - healthRatio;
  }
}
