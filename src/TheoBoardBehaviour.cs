/*
 * Shows one of eleven localized messages at random on start.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Lornevel.Loca;

public class TheoBoardBehaviour : MonoBehaviour
{
  static readonly int amountOfMessages = 11;
  public Text textComponent;

  void Start()
  {
    ShowRandomText();
  }

  void ShowRandomText()
  {
    // The integer Range excludes its maximum, so the key suffix is 0 to 10.
    int r = UnityEngine.Random.Range(0, amountOfMessages);
    textComponent.text = TextLocalization.Get("theoboardmessage" + r);
  }

}
