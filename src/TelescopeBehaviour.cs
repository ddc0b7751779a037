/*
 * Telescope that activates as soon as story state is loaded. Start caches the main camera and the
 * dreamline camera object, then adds a highlight. Clicking suspends the player and swaps the
 * player camera for the dreamline camera under an exit-only HUD. The exit handler restores the
 * camera and HUD and resumes the player.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Loca;
using System.Collections;
using System.Collections.Generic;

public class TelescopeBehaviour : MonoBehaviour
{
  static readonly string OutdoorCameraDreamlineName = "OutdoorCameraDreamline";
  static readonly string DreamlineName = "Dreamline";

  bool activated;
  GameObject OutdoorCameraDreamline;
  GameObject Dreamline;
  GameObject PlayerCam;

  public IEnumerator Start()
  {
    while (!GameController.Story.IsStoryStateLoaded)
      yield return null;

    PlayerCam = Camera.main.gameObject;

    Dreamline = GameObject.Find(DreamlineName);
    OutdoorCameraDreamline = Dreamline.FindChild(OutdoorCameraDreamlineName);

    Activate();
  }

  public void Activate()
  {
    this.gameObject.AddComponent<ActorHighlight>();
    activated = true;
  }

  public void OnMouseDown()
  {
    if (!activated)
      return;
    // This Suspend is paired with the Resume in ExitHandler, which is reached through the exit
    // HUD.
    GameController.Instance.PlayerController.Suspend();
    ShowDreamLine(true);
  }

  void ShowDreamLine(bool visible)
  {
    if (visible)
      UIController.Instance.SetHudMode(HudMode.ExitOnly, ExitHandler);
    else
      UIController.Instance.SetHudMode(HudMode.Normal);

    OutdoorCameraDreamline.SetActive(visible);
    PlayerCam.SetActive(!visible);
  }

  void ExitHandler()
  {
    ShowDreamLine(false);
    GameController.Instance.PlayerController.Resume();
  }
}
