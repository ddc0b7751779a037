/*
 * Bends the scene through global shader state that follows the player's z position. While a player
 * exists, each frame turns on the BEND_ON keyword and publishes horizon, spread and attenuation as
 * global floats. Disabling the component or quitting the application turns the keyword off and
 * zeroes all three values, so the globals never keep stale numbers.
 */
using UnityEngine;
using Lornevel;

public class HeroBendController : MonoBehaviour {
    public float horizonOffset = 0;
    /// <summary>
    /// Gives 0 when there is no player; Update works out the same sum itself instead of reading
    /// this property.
    /// </summary>
    public float Horizon { get { return MonoSingleton<GameController>.Instance.HasPlayer ? MonoSingleton<GameController>.Instance.Player.transform.position.z + horizonOffset : 0; } }
    public float Attenuate = 1;
    public float spread = 1;
    
    void Start() {
        if (!MonoSingleton<GameController>.Instance.CurrentSceneIsRollingWorld) Debug.LogWarning("The current scene has a bendcontroller, but isn't a rollingworld");
    }

    void Update() {
        if (MonoSingleton<GameController>.Instance.HasPlayer) {
            Shader.EnableKeyword("BEND_ON");
            Shader.SetGlobalFloat("_HORIZON", MonoSingleton<GameController>.Instance.Player.transform.position.z + horizonOffset);
            Shader.SetGlobalFloat("_SPREAD", spread);
            Shader.SetGlobalFloat("_ATTENUATE", Attenuate);
        }
    }

    void OnDisable() {
        Shader.DisableKeyword("BEND_ON");
        Shader.SetGlobalFloat("_ATTENUATE", 0);
        Shader.SetGlobalFloat("_SPREAD", 0);
        Shader.SetGlobalFloat("_HORIZON", 0);
    }

    void OnApplicationQuit() {
        Shader.DisableKeyword("BEND_ON");
        Shader.SetGlobalFloat("_ATTENUATE", 0);
        Shader.SetGlobalFloat("_SPREAD", 0);
        Shader.SetGlobalFloat("_HORIZON", 0);
    }
}
