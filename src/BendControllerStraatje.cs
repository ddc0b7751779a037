/*
 * Drives the bend effect through global shader state. Each frame it enables BEND_ON and writes the
 * horizon offset, spread and attenuation. On destroy or application quit it disables the keyword
 * and zeroes all three, because shader globals outlive this object.
 */
using UnityEngine;

public class BendControllerStraatje : MonoBehaviour
{
    public float horizonOffset = 0;

    public float Horizon { get { return horizonOffset; } }

    public float Attenuate = 1;
    public float spread = 1;

    /// <summary>
    /// Writing the values every frame means inspector edits take effect immediately.
    /// </summary>
    void Update()
    {
        // Set the shader keyword and values each frame
        Shader.EnableKeyword("BEND_ON");

        Shader.SetGlobalFloat("_HORIZON", horizonOffset);
        Shader.SetGlobalFloat("_SPREAD", spread);
        Shader.SetGlobalFloat("_ATTENUATE", this.Attenuate);
    }

    private void OnDestroy()
    {
        Shader.DisableKeyword("BEND_ON");
        Shader.SetGlobalFloat("_ATTENUATE", 0f);
        Shader.SetGlobalFloat("_SPREAD", 0f);
        Shader.SetGlobalFloat("_HORIZON", 0f);
    }
    private void OnApplicationQuit()
    {
        Shader.DisableKeyword("BEND_ON");
        Shader.SetGlobalFloat("_ATTENUATE", 0f);
        Shader.SetGlobalFloat("_SPREAD", 0f);
        Shader.SetGlobalFloat("_HORIZON", 0f);
    }
}
