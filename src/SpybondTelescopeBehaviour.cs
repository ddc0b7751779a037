/*
 * Lets the player look through a telescope once the scene's "statuerevealed" flag is set. Start
 * waits for story state, caches the main camera and the dreamline camera object, and activates the
 * telescope if the flag holds. Clicking an activated telescope swaps the player camera for the
 * dreamline camera, puts the HUD in exit-only mode and blocks mouse input. The exit handler
 * reverses all three.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using Lornevel.Loca;
using System.Collections;
using System.Collections.Generic;

public class SpybondTelescopeBehaviour : MonoBehaviour
{
  static readonly string OutdoorCameraDreamlineName = "OutdoorCameraDreamline";
  static readonly string DreamlineName = "Dreamline";

  bool activated;
  GameObject OutdoorCameraDreamline;
  GameObject Dreamline;
  GameObject PlayerCam;

  public IEnumerator Start()
  {
    // Scene state can only be read for the statuerevealed flag after story state has loaded.
    while (!GameController.Story.IsStoryStateLoaded)
      yield return null;

    PlayerCam = Camera.main.gameObject;

    Dreamline = GameObject.Find(DreamlineName);
    OutdoorCameraDreamline = Dreamline.FindChild(OutdoorCameraDreamlineName);

    if (GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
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
    ShowDreamLine(true);
  }

  void ShowDreamLine(bool visible)
  {
    if (visible)
      UIController.Instance.SetHudMode(HudMode.ExitOnly, ExitHandler);
    else
      UIController.Instance.SetHudMode(HudMode.Normal);

    UIController.Instance.BlockAllMouseInput(visible);

    OutdoorCameraDreamline.SetActive(visible);
    PlayerCam.SetActive(!visible);
  }

  void ExitHandler()
  {
    ShowDreamLine(false);
  }
}
