/*
 * Writes a coin amount into the label; 7 becomes "x 7".
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIHUDSecretiaCoins : MonoBehaviour
{
  public Text secretiaCoinsLabel;

  public void SetSecretiaCoins(int amount)
  {
    secretiaCoinsLabel.text = string.Format("x {0}", amount);
  }
}
