using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.UI;
using System.Collections.Generic;
using Lornevel.Loca;

public class UGUITeleportButton : MonoBehaviour {
  public enum Location {
    Initia,
    Repetitia,
    Educa,
  }

  public Location location;

  /// <summary>
  /// Each entry is {scene name, spawn point name, button action name}; OnClick reads them by index
  /// 0, 1 and 2.
  /// </summary>
  private static readonly Dictionary<Location, string[]> data = new Dictionary<Location, string[]>() {
    { Location.Initia, new string[] { GlobalNames.InitiaSceneName, GlobalNames.InitiaTeleportSpawn, "Teleport2Initia" } },
    { Location.Repetitia, new string[] { GlobalNames.RepetitaSceneName, GlobalNames.RepetitaTeleportSpawn, "Teleport2Repetitia" } },
    { Location.Educa, new string[] { GlobalNames.EducaSceneName, GlobalNames.EducaTeleportSpawn, "Teleport2Educa" } },
  };

  private void OnEnable()
  {
    // The current scene is compared with the enum name here but with the scene-name entry in
    // OnClick; the button is dimmed and its scale effect disabled only when the two strings match.
    bool thisIsTheCurrentLocation = GameController.Instance.CurrentScene == location.ToString();
    GetComponent<UGUIButtonScale>().enabled = !thisIsTheCurrentLocation;
    float strength = thisIsTheCurrentLocation ? 0.5f : 1f;
    GetComponent<Image>().color = new Color(strength, strength, strength, 1f);
  }

  public void OnClick()
  {
    if (GameController.Instance.CurrentScene != data[location][0])
    {
      GameController.Instance.PlayerController.Teleport(data[location][0], data[location][1]);
      Actions.PressedButtonAction(data[location][2]);
      // Closes the teleport panel after the teleport has been started.
      UIController.Instance.GetActivePanel(UGUITelepolserController.TelepolserPanelName).GetComponent<UGUITelepolserController>().OnExitClicked();
    }
  }
}
