/*
 * On the first click, moves the player to targetSpawnPoint. Within the current scene it teleports
 * and waits for arrival; otherwise it puts the player in transition and asks GameController to
 * load scene. clicked blocks repeat clicks, and only the same-scene path clears it, once the
 * player is within 0.5 units of the spawn and the camera is reapplied.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickableSceneLoad : MonoBehaviour, IPointerClickHandler {
  public string scene;
  public string targetSpawnPoint;

  bool clicked;

  private PlayerController playerController;

  public void OnPointerClick(PointerEventData eventData) {
    if (clicked) {
      return;
    }

    eventData.Use();

    playerController = GameController.Instance.PlayerController;

    if (scene == GameController.Instance.CurrentScene) {
      StartCoroutine(MovePlayer());
    } else {
      playerController.SetState(PlayerController.PlayerState.InTransition);
      GameController.Instance.LoadScene(scene, targetSpawnPoint);
    }
    eventData.Use();
    clicked = true;
  }

  private IEnumerator MovePlayer() {
    playerController.Teleport(scene, targetSpawnPoint);

    var spawnObj = GameObject.Find(targetSpawnPoint);

    if (spawnObj == null) {
      Debug.LogError("No spawn named '" + targetSpawnPoint + "' found");
      yield break;
    }

    while (Vector3.Distance(GameController.Instance.Player.transform.position, spawnObj.transform.position) > 0.5f) {
      yield return null;
    }

    var cam = GameController.Instance.PlayerCamera as SPPlayerCamera;

    if (cam != null) {
      cam.Apply(0, true);
    }

    clicked = false;
  }
}
