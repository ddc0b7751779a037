/*
 * Camera that parents itself under the player's character once it exists. It exposes the
 * HeroBendController's attenuation, horizon and spread, falling back to 0 when there is none.
 * Before culling it publishes its camera-to-world and world-to-camera matrices as global shader
 * matrices.
 */
using System.Collections;
using UnityEngine;

public class FollowCamBehaviour : MonoBehaviour
{
  public PlayerBehaviourScript PlayerBehaviour;
  private CharacterController player;

  private HeroBendController bendController;

  public float Attenuation
  {
    get { return bendController != null ? bendController.Attenuate : 0f; }
    set
    {
      if (bendController)
      {
        bendController.Attenuate = value;
      }
    }
  }

  public float Horizon { get { return bendController != null ? bendController.Horizon : 0f; } }

  public float Spread { get { return bendController != null ? bendController.spread : 0f; } }

  IEnumerator Start()
  {
    // Polls each frame because PlayerBehaviourScript assigns characterController only at the end
    // of its own Start coroutine.
    while (PlayerBehaviour.characterController == null)
    {
      yield return null;
    }
    player = PlayerBehaviour.characterController;
    transform.parent = player.transform;
    bendController = gameObject.GetComponent<HeroBendController>();
  }

  private void OnPreCull()
  {
    Shader.SetGlobalMatrix("_Camera2World", GetComponent<Camera>().cameraToWorldMatrix);
    Shader.SetGlobalMatrix("_World2Camera", GetComponent<Camera>().worldToCameraMatrix);
  }
}
